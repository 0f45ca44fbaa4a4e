using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Device passwords, written from its callers: the 50 group passwords of 6 characters (HeslaFabric), the old reading
    /// and writing password (HeslaOldFabric) and the main password. Raw and Old are the HeslaFabric (50 x 6 bytes + CRC,
    /// 302 bytes) and HeslaOldFabric (16 bytes) images. The payload of groups 73 and 74 is not in the repo and is designed
    /// here: u16 ID of the first password (1..50), u8 count, then count passwords of 6 ASCII bytes, zero padded.
    /// </summary>
    [Serializable]
    public class PasswordsFabric : EntityFabric
    {
        public const int POCET = 50, DELKA_HESLA = 6;
        public string HesloHlavni = "";
        public HeslaFabric Hesla = new HeslaFabric();
        public HeslaOldFabric HeslaOld = new HeslaOldFabric();
        public ushort ID = 1;
        public byte Pocet = POCET;

        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 3 + POCET * DELKA_HESLA;

        public PasswordsFabric() { ID = 1; Pocet = POCET; }

        public PasswordsFabric(MemoryStream memStream) : base(memStream, 0) { }

        /// <summary>
        /// The string list ContentDTExchange gives: [0] the main password, [1..50] the group passwords.
        /// </summary>
        public PasswordsFabric(string[] hesla) : this()
        {
            if (hesla == null || hesla.Length == 0) return;
            HesloHlavni = hesla[0] ?? "";
            Array.Copy(hesla, 1, Hesla.Heslo, 0, Math.Min(POCET, hesla.Length - 1));
        }

        public override string ToString()
        {
            return "ID=" + ID + ", Pocet=" + Pocet;
        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            Hesla.Align();
            ID = br.ReadUInt16();
            Pocet = br.ReadByte();
            for (int i = 0; i < Pocet; i++)
            {
                string heslo = Encoding.ASCII.GetString(br.ReadBytes(DELKA_HESLA)).TrimEnd('\0');
                if (ID + i >= 1 && ID + i <= POCET) Hesla.Heslo[ID + i - 1] = heslo;
            }
            Delka = (ushort)(memStream.Position - StartPosition);
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            Hesla.Align();
            bw.Write(ID);
            bw.Write(Pocet);
            for (int i = 0; i < Pocet; i++)
            {
                string heslo = (ID + i >= 1 && ID + i <= POCET ? Hesla.Heslo[ID + i - 1] : null) ?? "";
                bw.Write(Align(Encoding.ASCII.GetBytes(heslo), DELKA_HESLA));
            }
            Delka = (ushort)(memStream.Position - StartPosition);
            return memStream;
        }

        public long DeserializeRaw(MemoryStream memStream) { return Hesla.Deserialize(memStream); }

        public MemoryStream SerializeRaw(MemoryStream memStream) { return Hesla.Serialize(memStream); }

        public long DeserializeOld(MemoryStream memStream) { return HeslaOld.Deserialize(memStream); }

        public MemoryStream SerializeOld(MemoryStream memStream) { return HeslaOld.Serialize(memStream); }
    }
}
