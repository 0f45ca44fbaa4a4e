using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Modem registration (group 87 reply, device call-in), written from its callers. The repo gives only the GUID at
    /// offset 3; the rest of this layout is designed here: 0 u16 record length (28 + Data.Length), 2 u8 Verze,
    /// 3 GUIDRouterPELMELIO (16), 19 u8 Protokol, 20 u16 Adresa1, 22 u16 Adresa2, 24 u32 VyrobniCisloPristroje, 28 Data.
    /// A record that ends after the GUID (19 bytes) leaves the later fields 0 and Data empty.
    /// </summary>
    [Serializable]
    public class REGISTRACEGPRSDATA : EntityFabric
    {
        private const int HLAVICKA = 28;
        public byte Verze;
        public byte[] GUIDRouterPELMELIO = new byte[16];
        public Enums.PROTOCOLS Protokol;
        public ushort Adresa1;
        public ushort Adresa2;
        public uint VyrobniCisloPristroje;
        public byte[] Data = new byte[0];

        [XmlIgnore]
        public override ushort Delka { get; internal set; } = HLAVICKA;

        public REGISTRACEGPRSDATA() { }

        public REGISTRACEGPRSDATA(MemoryStream memStream, uint AdresaDatBase) : base(memStream, AdresaDatBase) { }

        public override string ToString()
        {
            return "VC=" + VyrobniCisloPristroje + ", Protokol=" + Protokol + ", Adresa=" + Adresa1 + "/" + Adresa2 + ", Verze=" + Verze;
        }

        public override long Deserialize(MemoryStream memStream)
        {
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            byte[] hlavicka = new byte[HLAVICKA];
            int precteno = memStream.Read(hlavicka, 0, HLAVICKA);
            BinaryReader br = new BinaryReader(new MemoryStream(hlavicka));
            int delkaZaznamu = br.ReadUInt16();
            Verze = br.ReadByte();
            GUIDRouterPELMELIO = br.ReadBytes(16);
            Protokol = (Enums.PROTOCOLS)br.ReadByte();
            Adresa1 = br.ReadUInt16();
            Adresa2 = br.ReadUInt16();
            VyrobniCisloPristroje = br.ReadUInt32();
            Data = new byte[Math.Max(0, Math.Min(delkaZaznamu, precteno + memStream.Length - memStream.Position) - HLAVICKA)];
            memStream.Read(Data, 0, Data.Length);
            Delka = (ushort)(memStream.Position - StartPosition);
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            bw.Write((ushort)(HLAVICKA + (Data?.Length ?? 0)));
            bw.Write(Verze);
            bw.Write(Align(GUIDRouterPELMELIO, 16));
            bw.Write((byte)Protokol);
            bw.Write(Adresa1);
            bw.Write(Adresa2);
            bw.Write(VyrobniCisloPristroje);
            bw.Write(Data ?? new byte[0]);
            Delka = (ushort)(memStream.Position - StartPosition);
            return memStream;
        }
    }
}
