/*
 * Keeps a data file as one in-memory byte image, streamDtFile, made of a 4-byte header followed by
 * length-prefixed blocks, and keeps an index of those blocks in Nodes. Each block is tagged with a
 * PacketGroup. zapisBlok adds blocks and first removes any block with the same group and type, or
 * the same group and archive number. A block can also be built from sub-blocks by calling
 * otvorPodblok, then zapisPodblok any number of times, then zatvorPodblok. ParseStream rebuilds
 * the index from a stream, Parse turns a block's payload into the matching typed field, and
 * ZmazParse and zmazBlok undo that. MD5_DtFile appends a hash block that MD5Check verifies, and
 * Save hashes the image and writes it to disk.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using KeyManager;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// The instance owns streamDtFile and the Nodes index built over it. Every offset stored in a
    /// node is an absolute position in that stream, so any change that shifts bytes must be
    /// followed by a fresh ParseStream.
    /// </summary>
    public class ContentDT : ICloneable
    {
        /// <summary>
        /// A new instance starts as a bare 4-byte header with no blocks.
        /// </summary>
        public ContentDT()
        {
            HeadDT();
        }

        /// <summary>
        /// The given stream becomes streamDtFile itself rather than a copy, so later writes through
        /// this instance change the caller's stream.
        /// </summary>
        public ContentDT(MemoryStream stream, bool withParam = true)
        {
            ParseStream(stream, withParam);
        }
        /// <summary>
        /// The whole file is read into memory and indexed, and the constant and parameter blocks
        /// are parsed right away.
        /// </summary>
        public ContentDT(string fileName)
        {
            ParseStream(new MemoryStream(File.ReadAllBytes(fileName)), true);
        }

		#region Variable
		public DATETIMEFabric timeDevice;
		public INFORMACE_ZABEZPECENY_PRISTROJ infoDevice;
		public PARAM.SYSTEMDATAKONST constParam;
		public PARAM.TreeStructure treeStructure;
		public PARAM.ActualStructure actual;
		/// <summary>
		/// Filled by Parse for the archive groups, with one entry per archive block except the
		/// factory diagnostics archive, which goes to archivTovarni.
		/// </summary>
		public List<PARAM.ArchiveStructure> archiv = new List<PARAM.ArchiveStructure>();
        public PARAM.DiagnosticsStructure archivTovarni;
        public REGISTRACEGPRSDATA modem;
		public IdentifikaceSW identifSW;
		public PARAM.KLAVESNICE keyboard;
		public PARAM.MODULYINFO modul;
		public VyrobniInformaceFabric vyrobniInfo;
        public VyrobniInformaceFabric vyrobniInfoPartner;
        public PasswordsFabric passwords;
        public CryptKeysFabric keys;
        public SCADA scada;
        public string iniFile;

        /// <summary>
        /// One header per block in streamDtFile, in file order. Find returns the first match for a
        /// key and FindLast the last one.
        /// </summary>
        public List<HLAVICKAARCHIVUDT> Nodes = new List<HLAVICKAARCHIVUDT>();
        /// <summary>
        /// Offset in streamDtFile at which the most recent zapisBlok copied its block.
        /// GetLastStream reads from here.
        /// </summary>
        internal long BlokPosition;

        public string destinationDT = string.Empty;
        public string nameDT = string.Empty;
        public TYPE_NAME_DT typeNameDT = TYPE_NAME_DT.NONE;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _fullNameDT = string.Empty;
		public string fullNameDT
		{
			get { return _fullNameDT; }
			internal set { _fullNameDT = value; }
		}

        /// <summary>
        /// The complete file image: the 4-byte header, then blocks laid out as a UInt32 total
        /// length, a group byte and the payload.
        /// </summary>
        internal MemoryStream streamDtFile = new MemoryStream();
        /// <summary>
        /// Sub-block buffer used between otvorPodblok and zatvorPodblok. Its first 4 bytes are
        /// reserved for the header that zatvorPodblok fills in.
        /// </summary>
        internal MemoryStream streamPodblok = new MemoryStream();
		#endregion
		#region Util_methods
		/// <summary>
		/// The null-conditional operators let this run on an instance with no parsed parameters;
		/// the missing values then print as empty text.
		/// </summary>
		public override string ToString()
        {
			return "VyrobniCislo = " + constParam?.VyrobniCisloPristroje +
				"PocetNodes = " + Nodes.Count +
				"TypDT = " + treeStructure?.SystemData?.Typ +
				"TypPristroje = " + constParam?.Typ;
		}

		/// <summary>
		/// Resets only the block index and the constant and tree data. streamDtFile and the other
		/// parsed fields keep their values.
		/// </summary>
		public void Clear()
		{
			treeStructure = null;
			constParam = null;
			BlokPosition = 0;
			Nodes = new List<HLAVICKAARCHIVUDT>();
		}
		#region Utility
		/// <summary>
		/// Truncates the image and writes the two header words, leaving the position at 4 so the
		/// first block is appended right after them.
		/// </summary>
		public void HeadDT()
        {
            BinaryWriter writer = new BinaryWriter(streamDtFile);
            Clear();
            streamDtFile.SetLength(0);
            writer.Write((ushort)39321); // Identifikace require
            writer.Write((ushort)0x0001); // Identifikace format version
        }

        /// <summary>
        /// Overwrites only the 4-byte header at offset 0 and leaves every block after it in place.
        /// The stream position is set back to the end, so the next zapisBlok appends.
        /// </summary>
        public void zapisTyp(ushort typ)
        {
            // ParseStream reads both header words and discards them, so the word written here is
            // not checked when a file is loaded.
            BinaryWriter writer = new BinaryWriter(streamDtFile);
            streamDtFile.Position = 0;
            writer.Write(typ); 
            writer.Write((ushort)0x0001); // Identifikace format version
            streamDtFile.Position = streamDtFile.Length;
        }

		/// <summary>
		/// Vraci posledni pridany zaznam ve streamu <param name="streamDtFile">modula</param> DT souboru as <see cref="MemoryStream"/>.
		/// </summary>
		public MemoryStream GetLastStream()
        {
            // CopyTo's second argument is a buffer size, not a byte count, so everything from
            // BlokPosition to the end of the stream is copied.
            MemoryStream lastStream = new MemoryStream();
            streamDtFile.Position = BlokPosition;
            streamDtFile.CopyTo(lastStream, (int)(streamDtFile.Length - streamDtFile.Position));
            lastStream.Position = 0;
            return lastStream;
        }

        /// <summary>
        /// Adds one complete block whose first 5 bytes are its own length and group header.
        /// Example: a 10-byte payload block is 15 bytes long; its parsed header has Position 5 and
        /// payload length 10, and if it is copied in at offset 200 these become 205 and 200 for
        /// PositionPhysic.
        /// </summary>
        public void zapisBlok(Stream memStream)
        {
            if (memStream != null && memStream.Length > 0)
            {
                memStream.Position = 0;
                // The header is parsed from memStream before copying, so its offsets are relative
                // to memStream and are shifted below.
                var node = ReadNodeHeadBlock(new BinaryReader(memStream));
                // A block with a type replaces the earlier block with the same group and type;
                // otherwise it replaces the one with the same group and archive number.
                // Non-archive groups carry the default archive number, so a second block of the
                // same group replaces the first. zmazBlok does nothing when Find returns null.
                if (node.TypDT != Enums.TYP.ZADNY) zmazBlok(Find(node.GroupDT, node.TypDT));
                else zmazBlok(Find(node.GroupDT, node.CisloArchivuDT));
                // A zero length marks an empty block. Nothing is copied or indexed, but the old
                // block has already been removed.
                if (node.DelkaArchivuDT != 0)
                {
                    // The block is copied at the current position of streamDtFile. That offset is
                    // kept so every stored offset can be made absolute.
                    BlokPosition = streamDtFile.Position;
                    memStream.Position = 0;
                    memStream.CopyTo(streamDtFile);
                    // The sub-block positions need the same shift, because Parse seeks to them
                    // directly in streamDtFile.
                    node.Position += BlokPosition;
                    node.PositionPhysic += BlokPosition;
                    foreach (HLAVICKAARCHIVUPODNODEDT podNode in node.PodNodes)
                        podNode.Position += BlokPosition;
                    Nodes.Add(node);
                }
            }
        }
        /// <summary>
        /// Wraps raw payload bytes in a block header. The stored length counts the 4-byte length
        /// and the group byte, so 10 bytes of data give a length of 15.
        /// </summary>
        public void zapisBlok(PacketGroup group, byte[] data)
        {
            if (data != null && data.Length != 0)
            {
                BinaryWriter writer = new BinaryWriter(new MemoryStream());
                writer.Write((UInt32)(data.Length + 5));
                writer.Write((byte)group);
                writer.Write(data, 0, data.Length);
                zapisBlok(writer.BaseStream);
            }
        }
        /// <summary>
        /// Same as the byte-array overload, but the whole of memStream is used regardless of its
        /// current position.
        /// </summary>
        public void zapisBlok(PacketGroup group, MemoryStream memStream, long Start = 0)
        {
            if (memStream != null && memStream.Length > 0)
            {
                BinaryWriter writer = new BinaryWriter(new MemoryStream());
                writer.Write((UInt32)(memStream.Length + 5));
                writer.Write((byte)group);                
                writer.Write(memStream.ToArray(), 0, (int)(memStream.Length));
                zapisBlok(writer.BaseStream);
            }
        }

        /// <summary>
        /// The bytes must already start with a block header, because they are passed on unchanged.
        /// </summary>
        public void zapisBlok(byte[] data)
        {
            if (data != null && data.Length != 0)
            {
                zapisBlok(new MemoryStream(data));
            }
        }

        /// <summary>
        /// Starts a new sub-block buffer with 4 zero bytes that zatvorPodblok later overwrites with
        /// the real header.
        /// </summary>
        public void otvorPodblok()
        {
            streamPodblok = new MemoryStream();
            streamPodblok.WriteByte(0);
            streamPodblok.WriteByte(0);
            streamPodblok.WriteByte(0);
            streamPodblok.WriteByte(0);
        }
        /// <summary>
        /// Appends one sub-block as a UInt16 length that counts its 3-byte header, then the group
        /// byte and the data. Empty or null data adds nothing.
        /// </summary>
        public void zapisPodblok(Enums.ID_Group group, byte[] data)
        {
            if (data != null && data.Length != 0)
            {
                var writer = new BinaryWriter(streamPodblok);
                writer.Write((UInt16)(data.Length + 3));
                writer.Write((byte)group);
                writer.Write(data, 0, data.Length);
            }
        }
        /// <summary>
        /// Fills in the reserved header and then writes the buffer as one block of the given group.
        /// The leading 0 byte tells ReadNodeHeadBlock to expect a type byte and a UInt16 total,
        /// followed by a list of sub-blocks.
        /// </summary>
        public void zatvorPodblok(PacketGroup group, Enums.TYP typ)
        {
            BinaryWriter writer = new BinaryWriter(streamPodblok);
            streamPodblok.Position = 0;
            writer.Write((byte)0);
            writer.Write((byte)typ);
            // The total excludes the 4 reserved bytes. Example: two sub-blocks with 10 and 20 data
            // bytes give 13 + 23 = 36.
            writer.Write((UInt16)(streamPodblok.Length - 4));
            streamPodblok.Position = 0;
            zapisBlok(group, streamPodblok);
            // The buffer is dropped after the block is written, so otvorPodblok must be called
            // again before the next sub-block.
            streamPodblok = new MemoryStream();
        }

        public void zmazBlok(PacketGroup group)
        {
            // zmazBlok reparses the stream and rebuilds Nodes after every removal, so Find is
            // called again on the new index each time until no block of the group is left.
            while (Find(group) != null)
                zmazBlok(Find(group));
        }

        /// <summary>
        /// Rebuilds the image without the given block and then re-indexes it. A null node leaves
        /// everything unchanged.
        /// </summary>
        public void zmazBlok(HLAVICKAARCHIVUDT findNode)
        {
            var memStream = new MemoryStream();
            if (findNode != null)
            {
                // The kept prefix ends at the block's first header byte. The suffix starts at
                // Position plus payload length, which is the end of the removed block.
                memStream.Write(streamDtFile.ToArray(), 0, (int)findNode.PositionPhysic);
                memStream.Write(streamDtFile.ToArray(), (int)(findNode.Position + findNode.DelkaArchivuDT),
                    (int)(streamDtFile.Length - (findNode.Position + findNode.DelkaArchivuDT)));
                streamDtFile.Position = streamDtFile.Length;
                // The parsed object for the removed group is cleared before reparsing, so a group
                // that still has another block is not restored by this call.
                ZmazParse(findNode.GroupDT);
                // The constant and parameter blocks are parsed again only if constParam was still
                // set after ZmazParse. Removing a ReadParamConst66 block therefore leaves both of
                // them unparsed.
                ParseStream(memStream, constParam != null);
            }
        }
        /// <summary>
        /// Any previous hash blocks are removed first, so the new hash covers the header and all
        /// data blocks but no older hash.
        /// </summary>
        public void MD5_DtFile()
        {
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            zmazBlok(PacketGroup.HASH_MD5);
            // ComputeHash reads from the current position to the end, which leaves the position at
            // the end so zapisBlok appends the hash block there.
            streamDtFile.Position = 0;
            zapisBlok(PacketGroup.HASH_MD5, MD5.ComputeHash(streamDtFile));
            //сохранить MD5 хэш в конец файла
        }
        /// <summary>
        /// Checks the last hash block against an MD5 of every byte before that block's 5-byte
        /// header. Returns a missing-hash error, a data error, or NONE when they match.
        /// </summary>
        public Enums.TYPEERRORCOMMUNICATION MD5Check()
        {
            var blockNode = FindLast(PacketGroup.HASH_MD5);
            var memHash = new MemoryStream();
            Enums.TYPEERRORCOMMUNICATION strError;
            MD5 MD5 = System.Security.Cryptography.MD5.Create();

            if (blockNode == null)
            {
                strError = Enums.TYPEERRORCOMMUNICATION.ERROR_FILE_DT_MISSED_MD5;
                return strError;
            }
            streamDtFile.Position = blockNode.Position;
            // As in Get, CopyTo copies the rest of the stream, and SetLength then trims it to the
            // hash payload.
            streamDtFile.CopyTo(memHash, (int)(blockNode.DelkaArchivuDT));
            memHash.SetLength(blockNode.DelkaArchivuDT);
            // Example: with the hash block's header at offset 1000, its payload starts at 1005 and
            // bytes 0 to 999 are hashed, which is the same range MD5_DtFile hashed before it
            // appended the block.
            byte[] bthash = MD5.ComputeHash(streamDtFile.ToArray(), 0, (int)blockNode.Position - 5);
            string s1 = BitConverter.ToString(bthash);
            string s2 = BitConverter.ToString(memHash.ToArray());
            if (s1 != s2)
            {
                strError = Enums.TYPEERRORCOMMUNICATION.ERROR_FILE_DT_DATA;
                return strError;
            }
            strError = Enums.TYPEERRORCOMMUNICATION.NONE;
            return strError;

        }
        #endregion

        #region Parse
        /// <summary>
        /// Reads one block header at the reader's position. On return, Position points to the
        /// payload and DelkaArchivuDT holds the payload length, found by subtracting every header
        /// byte consumed.
        /// </summary>
        private HLAVICKAARCHIVUDT ReadNodeHeadBlock(BinaryReader br)
        {
            HLAVICKAARCHIVUDT node = new HLAVICKAARCHIVUDT {
                PositionPhysic = br.BaseStream.Position,
                DelkaArchivuDT = br.ReadUInt32(),
                GroupDT = (PacketGroup)br.ReadByte(),
                TypDT = Enums.TYP.ZADNY
            };
            // For a zero-length block nothing more is read and Position is not set.
            if (node.DelkaArchivuDT != 0)
            {
                switch (node.GroupDT)
                {
                    // Archive blocks add a 1-byte archive number and a UInt32 record count, which
                    // gives a 10-byte header in total.
                    case PacketGroup.ReadArchives68:
                    case PacketGroup.ReadArchives7C:
                    case PacketGroup.ReadArchives7D:
                    case PacketGroup.ReadArchives91:
                        node.CisloArchivuDT = (Enums.ARCHIVETYPE)br.ReadByte();
                        node.PocetZaznamuDT = br.ReadUInt32();                        
                        break;
                    // This group is indexed as a communication archive under ReadArchives7C. Its
                    // record count is set to the total length minus 5, which is the payload
                    // length, and no extra header bytes are read.
                    case PacketGroup.ReadArchivesDiagPelmelio7C:
                        node.GroupDT = PacketGroup.ReadArchives7C;
                        node.CisloArchivuDT = Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE;
                        node.PocetZaznamuDT = node.DelkaArchivuDT - (0x0A - 5);                                               
                        break;
                    case PacketGroup.InternalModbus80:
                        // A non-zero first byte gives the single-RAM form: one sub-block covering
                        // the rest of the payload, which is the total length minus the 5-byte
                        // header and the type byte.
                        node.TypDT = (Enums.TYP)br.ReadByte();
                        if (node.TypDT != 0)
                        {
                            node.PodNodes.Add(new HLAVICKAARCHIVUPODNODEDT
                            { TypDT = node.TypDT, DelkaArchivuDT = node.DelkaArchivuDT - 6, GroupDT = Enums.ID_Group.ID_RAM, Position = br.BaseStream.Position });
                        }
                        else
                        {
                            // The zero byte written by zatvorPodblok is followed by the real type
                            // byte and a UInt16 total of all sub-block bytes.
                            node.TypDT = (Enums.TYP)br.ReadByte();
                            uint length = br.ReadUInt16();
                            // The loop stops at the end of the block or when fewer than 3 bytes of
                            // the declared total remain.
                            while ((br.BaseStream.Position - node.PositionPhysic < node.DelkaArchivuDT) && (length >= 3))
                            {
                                HLAVICKAARCHIVUPODNODEDT tempNode = new HLAVICKAARCHIVUPODNODEDT();
                                tempNode.TypDT = node.TypDT;
                                // A length below 3 is raised to 3 so the reader always moves
                                // forward.
                                tempNode.DelkaArchivuDT = Math.Max(br.ReadUInt16(), (UInt16)3);
                                tempNode.GroupDT = (Enums.ID_Group)br.ReadByte();
                                tempNode.Position = br.BaseStream.Position;
                                // The length is then capped by what is left of the declared total,
                                // and the 3-byte header is removed to get the payload length.
                                // Example: with 36 bytes left and a sub-block length of 13, the
                                // payload is 10 and 23 bytes remain.
                                tempNode.DelkaArchivuDT = Math.Min(tempNode.DelkaArchivuDT, length) - 3;
                                length -= (UInt32)(tempNode.DelkaArchivuDT + 3);
                                node.PodNodes.Add(tempNode);
                                // Seeks past the sub-block's payload but never beyond the end of
                                // the stream.
                                br.BaseStream.Position = Math.Min(tempNode.Position + tempNode.DelkaArchivuDT, br.BaseStream.Length);
                            }
                            
                        }
                        node.PocetZaznamuDT = (UInt32)node.PodNodes.Count;
                        // Rewinds to just after the 5-byte block header, so the block's own
                        // payload includes the sub-block framing.
                        br.BaseStream.Position = node.PositionPhysic + 5;
                        break;
                }
                node.Position = br.BaseStream.Position;
                node.DelkaArchivuDT -= (UInt32)(br.BaseStream.Position - node.PositionPhysic);
            }

            return node;
        }

		/// <summary>
		/// Takes over StreamDat as the file image. The 4 header bytes are skipped without checking
		/// them.
		/// </summary>
		public void ParseStream(MemoryStream StreamDat, bool withParam = true)
        {
            Clear();
            streamDtFile = StreamDat;
            streamDtFile.Position = 0;
            var br = new BinaryReader(streamDtFile);
            br.ReadUInt16();
            br.ReadUInt16();
            while (streamDtFile.Position < streamDtFile.Length)
            {
                HLAVICKAARCHIVUDT node = ReadNodeHeadBlock(br);
                if (node.DelkaArchivuDT != 0)
                    Nodes.Add(node);
                // Each step jumps to the end of the block's payload, capped at the stream length,
                // so a truncated last block ends the loop.
                streamDtFile.Position = Math.Min(node.Position + node.DelkaArchivuDT, streamDtFile.Length);
            }

            // The constant parameters are parsed before the parameters because TreeStructure is
            // built with constParam.
            if (withParam)
            {
                Parse(PacketGroup.ReadParamConst66);
                Parse(PacketGroup.ReadParameters60);
            }
        }
        /// <summary>
        /// Maps the data type to its block group and parses it. An unmapped type throws from the
        /// dictionary lookup.
        /// </summary>
        public void Parse(Enums.DT_Type type)
        {
            var pGroup = new Dictionary<Enums.DT_Type, PacketGroup>
            {
                {Enums.DT_Type.All, PacketGroup.All },
                {Enums.DT_Type.Time, PacketGroup.ReadTime6C},
                {Enums.DT_Type.ConstParam, PacketGroup.ReadParamConst66 },
                {Enums.DT_Type.Param, PacketGroup.ReadParameters60},
                {Enums.DT_Type.Archive, PacketGroup.ReadArchives91},
                {Enums.DT_Type.ActualValues, PacketGroup.ReadActualValues64},
                {Enums.DT_Type.Modem, PacketGroup.ReadModemInfo87},
                {Enums.DT_Type.IdentifSW, PacketGroup.ReadVersion04},
                {Enums.DT_Type.Keyboard, PacketGroup.ReadFwKeyboard93},
                {Enums.DT_Type.Modul, PacketGroup.ReadConfigurationModules7E},
                {Enums.DT_Type.RamModul, PacketGroup.InternalModbus80},
                {Enums.DT_Type.Password, PacketGroup.ReadGroupPassword73},
                {Enums.DT_Type.VyrobniInfo, PacketGroup.ReadVyrInfo92},
                {Enums.DT_Type.VyrobniInfoPartner, PacketGroup.ReadVyrInfoPartner7F},
                { Enums.DT_Type.PasswordKey, PacketGroup.ReadRawMemory03 },
                { Enums.DT_Type.IniFile, PacketGroup.IniFile },
            };
            Parse(pGroup[type]);
            // Passwords can also come from the ReadRawMemory03 block, which is tried when no
            // ReadGroupPassword73 block produced them.
            if (type == Enums.DT_Type.Password && passwords == null)
            {
                Parse(PacketGroup.ReadRawMemory03);
            }
        }

        public void Parse(PacketGroup type)
        {
            // Returns early when no block of the group exists. All and the four archive groups
            // always go on, so their lists are rebuilt even when no block exists.
            if (!IsGroup(type) && !Enums.In(type, PacketGroup.All, PacketGroup.ReadArchives7D,
                PacketGroup.ReadArchives7C, PacketGroup.ReadArchives91, PacketGroup.ReadArchives68))
                return;
            switch (type)
            {
                case PacketGroup.ReadRawMemory03:
                    {
                        // Deserialize fills both arrays through ref, so they are only read after
                        // the call.
                        byte[][] PublicKeys = null;
                        string[] StringKeys = null;
                        ContentDTExchange contentKeys = new ContentDTExchange();
                        contentKeys.Deserialize(Get(type), ref PublicKeys, ref StringKeys);
                        passwords = new PasswordsFabric(StringKeys);
                        keys = new CryptKeysFabric(PublicKeys);
                        break;
                    }
                case PacketGroup.ReadVersion04:
                    identifSW = new IdentifikaceSW(Get(PacketGroup.ReadVersion04));
                    break;
                case PacketGroup.ReadParameters60:
                    // Makes sure the constant parameters are set before the tree is built, parsing
                    // them here if a ReadParamConst66 block exists.
                    if ((type == PacketGroup.ReadParameters60) && (constParam == null) && IsGroup(PacketGroup.ReadParamConst66))
                        constParam = new PARAM.SYSTEMDATAKONST(Get(PacketGroup.ReadParamConst66));
                    treeStructure = new PARAM.TreeStructure(Get(type), constParam);
                    break;
                case PacketGroup.ReadTime6C:
                    timeDevice = new DATETIMEFabric(Get(type));
                    // Both objects are built from the same ReadTime6C payload.
                    infoDevice = new INFORMACE_ZABEZPECENY_PRISTROJ(Get(type).ToArray(), 6, 0);
                    break;
                case PacketGroup.ReadParamConst66:
                    constParam = new PARAM.SYSTEMDATAKONST(Get(PacketGroup.ReadParamConst66));
                    break;
                case PacketGroup.ReadArchives91:
                case PacketGroup.ReadArchives68:
                case PacketGroup.ReadArchives7C:
                case PacketGroup.ReadArchives7D:  //Archiv Load Pelmelio
                    {
                        // Any archive group reloads every archive block at once, whatever its
                        // group, and the full date range is used for each one.
                        archiv.Clear();
                        foreach (HLAVICKAARCHIVUDT tempNode in Nodes)
                        {
                            if (Enums.In(tempNode.GroupDT, PacketGroup.ReadArchives7D, PacketGroup.ReadArchives7C, PacketGroup.ReadArchives91, PacketGroup.ReadArchives68))
                            {
                                if (tempNode.CisloArchivuDT == Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKYTOVARNI)
                                    archivTovarni = new PARAM.DiagnosticsStructure(this);
                                else
                                    // Выгрузка архивов
                                    archiv.Add(PARAM.CreateArchiveStructureFromDT(this, tempNode.CisloArchivuDT,
                                        DateTime.MinValue, DateTime.MaxValue, true, true));
                            }
                        }
                        break;
                    }
                case PacketGroup.ReadActualValues64:
                    // The actual values are decoded against treeStructure as it is now, so
                    // ReadParameters60 has to be parsed first for the tree to be present.
                    actual = PARAM.CreateActualStructureFromStream(Get(PacketGroup.ReadActualValues64), treeStructure, false);
                    break;
                case PacketGroup.InternalModbus80:
                    {
                        // Parse RAM Module
                        foreach (var node in Nodes)
                        {
                            foreach (var subNode in node.PodNodes)
                            {
                                try
                                {
                                    streamDtFile.Position = subNode.Position;
                                    // Each sub-block is decoded straight from streamDtFile at its
                                    // absolute offset. When treeStructure is null nothing is
                                    // decoded, and an exception in one sub-block does not stop the
                                    // others.
                                    treeStructure?.DeserializeRamModulu(subNode.TypDT, subNode.GroupDT, streamDtFile, subNode.DelkaArchivuDT);
                                }
                                catch { }
                            }
                        }
                        // The reads above move the position, so it is put back at the end for
                        // later appends.
                        streamDtFile.Position = streamDtFile.Length;
                        break;
                    }
                case PacketGroup.ReadModemInfo87:
                    modem = new REGISTRACEGPRSDATA(Get(type), 0);
                    break;
                case PacketGroup.ReadFwKeyboard93:
                    keyboard = new PARAM.KLAVESNICE(Get(type));
                    break;
                case PacketGroup.ReadConfigurationModules7E:
                    modul = new PARAM.MODULYINFO(Get(type));
                    // Module data is also linked into the tree when the tree and its hardware part
                    // already exist.
                    if (treeStructure?.ZarizeniHW != null)
                        treeStructure.ZarizeniHW.KonfiguraceModulu = this.modul;
                    break;
                case PacketGroup.ReadGroupPassword73:
                    passwords = new PasswordsFabric(Get(type));
                    break;
                case PacketGroup.ReadVyrInfo92:
                    vyrobniInfo = new VyrobniInformaceFabric(Get(type), 0);
                    break;
                case PacketGroup.ReadVyrInfoPartner7F:
                    vyrobniInfoPartner = new VyrobniInformaceFabric(Get(type), 0);
                    break;
                case PacketGroup.IniFile:
                    iniFile = System.Text.Encoding.ASCII.GetString(Get(type).ToArray());
                    break;
                case PacketGroup.ReadParametersSCADA70:
                    scada = new SCADA(Get(type));
                    break;
                case PacketGroup.All:
                    // The archive list is cleared once here. After the first archive group has
                    // filled it, the other archive groups are skipped because that first call
                    // already loaded all archive blocks.
                    archiv.Clear();
                    foreach (PacketGroup item in Enum.GetValues(typeof(PacketGroup)))
                    {
                        if (item == PacketGroup.All)
                            continue;
                        if (Enums.In(item, PacketGroup.ReadArchives7D, PacketGroup.ReadArchives7C, PacketGroup.ReadArchives91, PacketGroup.ReadArchives68) && archiv.Count > 0)
                            continue;
                        Parse(item);
                    }                    
                    break;
            }
        }

        /// <summary>
        /// Sets to null, or empties, the objects that Parse builds for a group. It leaves
        /// streamDtFile and Nodes as they are.
        /// </summary>
        public void ZmazParse(PacketGroup type)
		{
			switch (type)
			{
				case PacketGroup.ReadRawMemory03:
					passwords = null;
                    keys = null;
					break;
				case PacketGroup.ReadVersion04:
					identifSW = null;
					break;
				case PacketGroup.ReadParameters60:
					treeStructure = null;
					break;
				case PacketGroup.ReadTime6C:
					timeDevice = null;
                    infoDevice = null;
					break;
				case PacketGroup.ReadParamConst66:
					constParam = null;
					break;
				case PacketGroup.ReadArchives68:
				case PacketGroup.ReadArchives7C:
				case PacketGroup.ReadArchives7D:
				case PacketGroup.ReadArchives91:
					archiv.Clear();
					break;
				case PacketGroup.ReadActualValues64:
					actual = null;
					break;
				// RAM module data lives inside treeStructure, so nothing separate is cleared for
				// this group.
				case PacketGroup.InternalModbus80:
					break;
				case PacketGroup.ReadModemInfo87:
					modem = null;
					break;
				case PacketGroup.ReadFwKeyboard93:
					keyboard = null;
					break;
				case PacketGroup.ReadConfigurationModules7E:
					modul = null;
					break;
				case PacketGroup.ReadGroupPassword73:
					passwords = null;
					break;
				case PacketGroup.ReadVyrInfo92:
					vyrobniInfo = null;
					break;
                case PacketGroup.ReadVyrInfoPartner7F:
                    vyrobniInfoPartner = null;
                    break;
                case PacketGroup.IniFile:
                    iniFile = null;
                    break;
                case PacketGroup.ReadParametersSCADA70:
					scada = null;
					break;
				case PacketGroup.All:
					foreach (PacketGroup item in Enum.GetValues(typeof(PacketGroup)))
					{
						if (item == PacketGroup.All)
							continue;
						ZmazParse(item);
					}
					break;
			}
		}

        public bool IsGroup(PacketGroup group) { return Nodes.Any(x => x.GroupDT == group); }
        /// <summary>
        /// Looks at archive blocks only, because other groups carry the default archive number.
        /// </summary>
        public bool IsArchiv(Enums.ARCHIVETYPE archiv) { return Nodes.Any(x => Enums.In(x.GroupDT, PacketGroup.ReadArchives7D, PacketGroup.ReadArchives7C, PacketGroup.ReadArchives91, PacketGroup.ReadArchives68) && x.CisloArchivuDT == archiv); }
        public HLAVICKAARCHIVUDT Find(PacketGroup group) { return Nodes.Find(x => x.GroupDT == group); }
        public HLAVICKAARCHIVUDT FindLast(PacketGroup group) { return Nodes.FindLast(x => x.GroupDT == group); }
        public HLAVICKAARCHIVUDT Find(Enums.ARCHIVETYPE archiv) { return Nodes.Find(x => Enums.In(x.GroupDT, PacketGroup.ReadArchives7D, PacketGroup.ReadArchives7C, PacketGroup.ReadArchives91, PacketGroup.ReadArchives68) && x.CisloArchivuDT == archiv); }
        /// <summary>
        /// This is the lookup zapisBlok uses for untyped blocks. For a non-archive group it matches
        /// any earlier block of that group, because all of them carry the same default archive
        /// number.
        /// </summary>
        public HLAVICKAARCHIVUDT Find(PacketGroup group, Enums.ARCHIVETYPE archiv) { return Nodes.Find(x => x.GroupDT == group && x.CisloArchivuDT == archiv); }
        public HLAVICKAARCHIVUDT Find(PacketGroup group, Enums.TYP typ) { return Nodes.Find(x => x.GroupDT == group && x.TypDT == typ); }
        /// <summary>
        /// Returns a copy of the first block's payload, positioned at 0. When the group is missing
        /// it returns an empty stream, so callers always get a stream.
        /// </summary>
        public MemoryStream Get(PacketGroup group)
        {
            MemoryStream stream = new MemoryStream();
            var node = Find(group);
            if (node != null)
            {
                streamDtFile.Position = node.Position;
                // CopyTo's second argument is a buffer size, so the copy runs to the end of the
                // file and SetLength then trims it to the payload length.
                streamDtFile.CopyTo(stream, (int)(node.DelkaArchivuDT));
                stream.SetLength(node.DelkaArchivuDT);
            }
            stream.Position = 0;
            return stream;
        }
        /// <summary>
        /// Same as Get by group, but for the first archive block with the given archive number.
        /// </summary>
        public MemoryStream Get(Enums.ARCHIVETYPE archiv)
        {
            MemoryStream stream = new MemoryStream();
            var node = Find(archiv);
            if (node != null)
            {
                streamDtFile.Position = node.Position;
                streamDtFile.CopyTo(stream, (int)(node.DelkaArchivuDT));
                stream.SetLength(node.DelkaArchivuDT);
            }
            stream.Position = 0;
            return stream;
        }
        #endregion

        #region Save
        /// <summary>
        /// An empty filename is derived from typeNameDT. If no name results, or the image is no
        /// longer than its 4-byte header, nothing is written and fullNameDT stays empty.
        /// </summary>
        public void SaveToFile(string filename, string extension)
        {
            if (string.IsNullOrEmpty(filename))
            {
                switch (typeNameDT)
                {
                    case TYPE_NAME_DT.NAME_STATION:
                        filename = treeStructure?.SystemData.NazevStaniceJakoCesta;
                        break;
                    case TYPE_NAME_DT.SERIAL_NUMBER:
                        filename = constParam?.VyrobniCisloPristrojeText;
                        break;
                    case TYPE_NAME_DT.SERIAL_NUMBER_NAME_STATION:
                        // A name is built only when the tree has constant parameters, the serial
                        // number is not 0 and the station name is not empty. Otherwise filename
                        // stays empty and nothing is saved.
                        if ((treeStructure?.ConstParam == null || treeStructure.ConstParam.VyrobniCisloPristroje != 0)
                            && (treeStructure?.ConstParam != null && treeStructure?.SystemData.NazevStaniceJakoCesta != string.Empty))
                        {
                            filename = treeStructure?.ConstParam.VyrobniCisloPristrojeText + " " + treeStructure?.SystemData.NazevStaniceJakoCesta;
                        }
                        break;
                }
            }

            fullNameDT = string.Empty;
            nameDT = filename ?? string.Empty;

            if ((nameDT != string.Empty) && (streamDtFile?.Length > 4))
            {
				// The target folder is created when it is missing.
				if (!Directory.Exists(destinationDT) && !string.IsNullOrEmpty(destinationDT))
				{
					Directory.CreateDirectory(destinationDT);
				}
                // An empty destinationDT saves into the current folder.
                fullNameDT = Path.Combine(destinationDT ?? string.Empty, nameDT + extension);
                // The whole image is written, including any hash block.
                File.WriteAllBytes(fullNameDT, streamDtFile.ToArray());
            }
        }

		/// <summary>
		/// The hash is refreshed before writing so the saved file ends with a hash that matches its
		/// contents. The name always comes from typeNameDT and the extension is ".dt".
		/// </summary>
		public void Save()
		{
			MD5_DtFile();
			SaveToFile(string.Empty, ".dt");
		}

		#endregion
		/// <summary>
		/// This is a shallow copy: the clone shares streamDtFile, Nodes and every parsed object
		/// until one of the two instances replaces them, for example through ParseStream or Clear.
		/// </summary>
		public object Clone()
        {
            return this.MemberwiseClone();
        }
		#endregion
	}
}
