/*
 * Parses and writes a device's software identification block: the names and CRCs of the
 * application, the loader and the metrological application, plus version ranges and CRC32 values.
 * Deserialize reads a length prefix first. A length of 34 or less selects a short loader-only
 * form; otherwise it reads as many optional sections as that length covers. It then maps the first
 * 12 characters of each name to a type enum through the Constants tables. Serialize writes the
 * full layout back, and the string and double properties are views over the raw byte arrays and
 * ushort fields.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    [Serializable]
    public class IdentifikaceSW : EntityFabric
    {
        public ushort crc16App;
        public ushort crc16Loader;
        public ushort crc16Mtrl;
        // Rozsah
        [XmlIgnore]
        public ushort fromAppRaw;
        [XmlIgnore]
        public ushort toAppRaw;
        [XmlIgnore]
        public ushort fromMtrlRaw;
        [XmlIgnore]
        public ushort toMtrlRaw;
        public uint crc32App;
        public uint crc32Loader;
        public uint crc32Mtrl;

        [XmlIgnore]
        public byte[] nameAppRaw = new byte[24];
        [XmlIgnore]
        public byte[] nameLoaderRaw = new byte[24];
        [XmlIgnore]
        public byte[] nameMtrlRaw = new byte[24];

        /// <summary>
        /// 100 equals the full record: 2-byte length, three 24-byte names each with a 2-byte CRC
        /// (78), four 2-byte range values (8) and three 4-byte CRC32 values (12).
        /// </summary>
        private ushort delka = 100;

        [XmlIgnore]
        public override ushort Delka
        {
            get { return delka; }
            internal set { delka = value; }
        }

        /// <summary>
        /// Deserialize sets this when the length prefix marks the short loader-only form; in that
        /// form only the loader name and its CRCs are filled.
        /// </summary>
        public bool JeLoader = false;
        public TYPSW TypSWAplikacni;
        public TYPSW TypSWMetrolog;
        public TypLoadru TypSWLoader;

        public IdentifikaceSW()
        {
        }

        public IdentifikaceSW(MemoryStream memStream)
            : base(memStream, 0)
        {
        }
        /// <summary>
        /// Decodes the raw bytes as UTF-8 and strips NUL padding from both ends; the setter copies
        /// text back through StringToArray.
        /// </summary>
        public string nameApp
        {
            get
            {
                return Encoding.UTF8.GetString(nameAppRaw).Trim('\0');
            }
            set
            {
                StringToArray(value, nameAppRaw, null);
            }
        }

        public string nameLoader
        {
            get
            {
                return Encoding.UTF8.GetString(nameLoaderRaw).Trim('\0');
            }
            set
            {
                StringToArray(value, nameLoaderRaw, null);
            }
        }
        public string nameMtrl
        {
            get
            {
                return Encoding.UTF8.GetString(nameMtrlRaw).Trim('\0');
            }
            set
            {
                StringToArray(value, nameMtrlRaw, null);
            }
        }

        /// <summary>
        /// Fixed-width key for the type lookup in Deserialize: the first 12 characters of the name
        /// after AppendSpaces.
        /// </summary>
        public string nameAppOnly
        {
            get
            {
                return AppendSpaces(nameApp, 12).Substring(0, 12);
            }
            set
            { }
        }
        public string nameLoaderOnly
        {
            get
            {
                return AppendSpaces(nameLoader, 12).Substring(0, 12);
            }
            set
            { }
        }
        public string nameMtrlOnly
        {
            get
            {
                return AppendSpaces(nameMtrl, 12).Substring(0, 12);
            }
            set
            { }
        }

        /// <summary>
        /// Passes 19 and 4 to GetDoubleSafe, which matches the text ImageFW.verFW writes: 12 name
        /// characters plus '   ver.' end at index 19, so '4.05' fills indices 19 to 22. The empty
        /// setter only lets XmlSerializer emit the value; nothing is stored.
        /// </summary>
        public double verApp
        {
            get
            {
                return GetDoubleSafe(nameApp, 19, 4);
            }
            set
            { }
        }

        public double verLoader
        {
            get
            {
                return GetDoubleSafe(nameLoader, 19, 4);
            }
            set
            { }
        }
        public double verMtrl
        {
            get
            {
                return GetDoubleSafe(nameMtrl, 19, 4);
            }
            set
            { }
        }

        public double fromApp
        {
            get
            {
                return fromAppRaw / 100.0; ;
            }
            set
            {
            }
        }
        public double toApp
        {
            get
            {
                return toAppRaw / 100.0; ;
            }
            set
            {
            }
        }
        public double fromMtrl
        {
            get
            {
                return fromMtrlRaw / 100.0; ;
            }
            set
            {
            }
        }
        public double toMtrl
        {
            get
            {
                return toMtrlRaw / 100.0; ;
            }
            set
            {
            }
        }

        public override string ToString()
        {
            return "Aplikace: " + nameApp + "; Metrol. aplikace: " + nameMtrl + "; Loader: " + nameLoader;
        }

        /// <summary>
        /// Runs before every read and write with the 24-byte name size. Deserialize reads all three
        /// names with nameAppRaw.Length, so that array's length sets the width of each name.
        /// </summary>
        public void Align()
        {
            Align(ref nameAppRaw, 24);
            Align(ref nameLoaderRaw, 24);
            Align(ref nameMtrlRaw, 24);
        }
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            Align();

            // The length prefix decides which layout follows and how many optional sections are
            // read; later positions are compared against it relative to StartPosition.
            Delka = br.ReadUInt16();
            // Short form: the loader name and CRC take 2+24+2 = 28 bytes, optionally followed by a
            // skipped ushort and a CRC32.
            if (Delka <= 34)
            {
                JeLoader = true;

                // Uses the application name's length, which is 24 after Align.
                nameLoaderRaw = br.ReadBytes(nameAppRaw.Length);
                crc16Loader = br.ReadUInt16();

                // The trailing CRC32 is read only when 6 more bytes exist in the stream; Delka is
                // not consulted here.
                if (memStream.Position + 6 <= memStream.Length)
                {
                    br.ReadUInt16();
                    crc32Loader = br.ReadUInt32();
                }
            }
            else
            {
                JeLoader = false;

                nameAppRaw = br.ReadBytes(nameAppRaw.Length);
                crc16App = br.ReadUInt16();

                nameLoaderRaw = br.ReadBytes(nameAppRaw.Length);
                crc16Loader = br.ReadUInt16();

                // Each optional section is read only while the bytes consumed stay below Delka.
                // For example, Delka 80 leaves 54 bytes after the two names, so the metrological
                // name and CRC are read (reaching 80), and the ranges and CRC32 values are
                // skipped.
                if (memStream.Position - StartPosition < Delka)
                {
                    nameMtrlRaw = br.ReadBytes(nameAppRaw.Length);
                    crc16Mtrl = br.ReadUInt16();

                    if (memStream.Position - StartPosition < Delka)
                    {
                        fromAppRaw = br.ReadUInt16();
                        toAppRaw = br.ReadUInt16();

                        fromMtrlRaw = br.ReadUInt16();
                        toMtrlRaw = br.ReadUInt16();

                        if (memStream.Position - StartPosition < Delka)
                        {
                            crc32App = br.ReadUInt32();
                            crc32Loader = br.ReadUInt32();
                            crc32Mtrl = br.ReadUInt32();
                        }
                    }
                }
            }

            // FindIndex returns -1 when the 12-character prefix is not in the table, and that
            // value is cast to the enum as is.
            TypSWAplikacni = (TYPSW)Array.FindIndex(Constants.TypySW, el => el.Equals(nameAppOnly));
            TypSWMetrolog = (TYPSW)Array.FindIndex(Constants.TypySWMetrolog, el => el.Equals(nameMtrlOnly));
            TypSWLoader = (TypLoadru)Array.FindIndex(Constants.TypyLoaderu, el => el.Equals(nameLoaderOnly));
            // A blank metrological name forces TypSW_Unknown whatever the lookup gave.
            if (nameMtrlOnly.Trim() == string.Empty)
                TypSWMetrolog = TYPSW.TypSW_Unknown;

            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            Align();

            // The length prefix comes first, as Deserialize expects; names, CRCs and ranges follow
            // in the order the full-form reader uses.
            bw.Write(Delka);

            bw.Write(nameAppRaw);
            bw.Write(crc16App);

            bw.Write(nameLoaderRaw);
            bw.Write(crc16Loader);

            bw.Write(nameMtrlRaw);
            bw.Write(crc16Mtrl);

            bw.Write(fromAppRaw);
            bw.Write(toAppRaw);
            bw.Write(fromMtrlRaw);
            bw.Write(toMtrlRaw);

            // The CRC32 block is written for a loader record, or while the bytes written stay below
            // Delka. With the default of 100 it fits, because 98 bytes come before it.
            if (JeLoader || memStream.Position - StartPosition < Delka)
            {
                bw.Write(crc32App);
                bw.Write(crc32Loader);
                bw.Write(crc32Mtrl);
            }
            ZapisDelku(memStream, 0);
            return memStream;
        }
    }
}
