/*
 * Holds a main 16-byte key and seven 16-byte keys, and converts them between hex strings, jagged
 * byte arrays and two binary stream layouts. Every serialize and deserialize path calls Align
 * first to force seven keys of sixteen bytes, so the later loops can rely on fixed sizes.
 * Serialize and Deserialize put each key's one-based number in front of it. SerializeDT and
 * DeserializeDT write the keys back to back and follow them with a CRC. DeserializeArray and
 * SerializeArray put the main key first and the seven keys after it in one eight-element array.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    [Serializable]
    public class CryptKeysFabric : EntityFabric
    {
        /// <summary>
        /// Kept at 16 bytes by Align and by the CryptKeysMain setter; it is not part of either
        /// stream layout and only the array methods carry it.
        /// </summary>
        [XmlIgnore] public byte[] CryptKeysMainRaw;
        /// <summary>
        /// Seven keys after Align; the methods index them from zero, while Serialize numbers them
        /// from one on the wire.
        /// </summary>
        [XmlIgnore] public byte[][] CryptKeysRaw;
        /// <summary>
        /// Deserialize and DeserializeArray set it true without any check; DeserializeDT is the
        /// only path that compares a CRC.
        /// </summary>
        public bool IsOK_CRC;
        /// <summary>
        /// Serialize layout size: seven keys, each a one-byte number plus 16 key bytes, gives 7 ×
        /// 17 = 119.
        /// </summary>
        private ushort _delka = 119;
        /// <summary>
        /// DT layout size: seven 16-byte keys plus a two-byte CRC gives 112 + 2 = 114.
        /// </summary>
        private ushort _delkaDt = 114;

        public CryptKeysFabric()
        {
        }

        public CryptKeysFabric(MemoryStream memStream) : base(memStream)
        {
        }

        public CryptKeysFabric(byte[][] klice)
        {
            DeserializeArray(klice);
        }

        public int Length
        {
            get { return CryptKeysRaw.Length; }
        }

        public string CryptKeysMain
        {
            get { return BitConverter.ToString(CryptKeysMainRaw).Replace("-", string.Empty); }
            set
            {
                // The decoded bytes are cut or zero-padded to exactly 16, so longer hex input
                // loses its tail.
                CryptKeysMainRaw = HexStringToByteArray(value + "00");
                Array.Resize(ref CryptKeysMainRaw, 16);
            }
        }

        public string this[int index]
        {
            get
            {
                // An index past the end or a null slot gives an empty string instead of throwing;
                // the setter ignores such indexes, but a negative index still throws in both.
                return index < CryptKeysRaw.Length && CryptKeysRaw[index] != null
                    ? BitConverter.ToString(CryptKeysRaw[index]).Replace("-", string.Empty)
                    : string.Empty;
            }
            set
            {
                if (index >= CryptKeysRaw.Length) return;
                CryptKeysRaw[index] = HexStringToByteArray(value + "00");
                Array.Resize(ref CryptKeysRaw[index], 16);
            }
        }

        public byte this[int keyIndex, int byteIndex]
        {
            get { return CryptKeysRaw[keyIndex][byteIndex]; }
            set { CryptKeysRaw[keyIndex][byteIndex] = value; }
        }

        [XmlIgnore]
        public override ushort Delka
        {
            get { return _delka; }
            internal set { _delka = value; }
        }

        [XmlIgnore]
        public ushort DelkaDT
        {
            get { return _delkaDt; }
            internal set { _delkaDt = value; }
        }

        public override string ToString()
        {
            return "clear=";
        }

        public void Align()
        {
            // Array.Resize allocates when given null, so missing keys become 16 zero bytes; keys
            // or bytes beyond these sizes are dropped.
            Array.Resize(ref CryptKeysRaw, 7);
            Array.Resize(ref CryptKeysMainRaw, 16);
            for (var i = 0; i < CryptKeysRaw.Length; i++) Array.Resize(ref CryptKeysRaw[i], 16);
        }

        public void Clear()
        {
            CryptKeysMain = string.Empty;
            CryptKeysRaw = new byte[7][];
            for (var i = 0; i < CryptKeysRaw.Length; i++) CryptKeysRaw[i] = new byte[16];
        }

        private ushort calc_crc(MemoryStream memStream, long start, long length)
        {
            // The result is byte-swapped, e.g. 0x1234 becomes 0x3412, so BinaryWriter's
            // little-endian write puts 0x12 then 0x34 on the wire, high byte first.
            var crc16 = CRCCompute.CRC16_FW(memStream.ToArray(), (int) start, (int) length, 0xFFFF);
            var crc = (ushort) ((crc16 >> 8) + ((crc16 & 0xFF) << 8));
            return crc;
        }

        public override long Deserialize(MemoryStream memStream)
        {
            var br = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            Align();
            for (var i = 0; i < CryptKeysRaw.Length; i++)
            {
                // Skips the key number written by Serialize without checking it.
                br.ReadByte();
                CryptKeysRaw[i] = br.ReadBytes(16);
            }

            IsOK_CRC = true;
            Delka = (ushort) (memStream.Position - StartPosition);
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            var bw = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            Align();
            for (byte i = 0; i < CryptKeysRaw.Length; i++)
            {
                bw.Write((byte) (i + 1));
                bw.Write(CryptKeysRaw[i]);
            }

            // The length is measured from StartPosition, set at the start of this call.
            Delka = (ushort) (memStream.Position - StartPosition);
            return memStream;
        }

        public long DeserializeDT(MemoryStream memStream)
        {
            var br = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            Align();
            // The DT layout has no main key, so it is reset here; otherwise a value from an
            // earlier load would survive.
            CryptKeysMain = string.Empty;
            for (var i = 0; i < CryptKeysRaw.Length; i++) CryptKeysRaw[i] = br.ReadBytes(16);

            var crc = br.ReadUInt16();
            // ReadUInt16 reverses the same little-endian order the writer used, so the comparison
            // is made against the swapped value from calc_crc.
            IsOK_CRC = crc == calc_crc(memStream, StartPosition, memStream.Position - 2);
            Delka = (ushort) (memStream.Position - StartPosition);
            return memStream.Position;
        }

        public MemoryStream SerializeDT(MemoryStream memStream)
        {
            var bw = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            Align();
            for (var i = 0; i < CryptKeysRaw.Length; i++) bw.Write(CryptKeysRaw[i]);
            var crc = calc_crc(memStream, StartPosition, memStream.Position);
            bw.Write(crc);
            Delka = (ushort) (memStream.Position - StartPosition);
            return memStream;
        }

        public void DeserializeArray(byte[][] klice)
        {
            CryptKeysRaw = new byte[7][];
            if (klice != null)
            {
                // A null first element gives a 16-byte zero main key; elements 1 to 7 fill the
                // keys and any further elements are ignored.
                CryptKeysMainRaw = (klice != null ? klice[0] : null) ?? new byte[16];
                for (var i = 1; i < klice.Length && (i - 1) < CryptKeysRaw.Length; i++) CryptKeysRaw[i - 1] = klice[i];
            }

            Align();
            IsOK_CRC = true;
        }

        public byte[][] SerializeArray()
        {
            Align();
            var klice = new byte[CryptKeysRaw.Length + 1][];
            // The returned array holds the internal arrays themselves, so writing into it changes
            // this object.
            klice[0] = CryptKeysMainRaw;
            for (var i = 0; i < CryptKeysRaw.Length; i++) klice[i + 1] = CryptKeysRaw[i];
            return klice;
        }
    }
}
