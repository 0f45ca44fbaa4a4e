/*
 * Exchanges one single-point compressibility calculation through a binary stream. Serialize writes
 * a block taken from the nested Kompresibilita settings. Deserialize reads back an error byte and
 * two float results. The two directions use different layouts, so the object is filled from its
 * kompresibilita field before writing and from the stream after reading.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    [Serializable]
    public class KompresibilitaJednobodova : EntityFabric
    {
        public float	prepoc_cislo;				// rozsah 0.9-1.1
         public float	stupenkompres;				// rozsah 0.9-1.1
        /// <summary>
        /// Read as one raw byte and cast, so a byte value is kept even when the enum has no name
        /// for it.
        /// </summary>
        public Enums.KOMP_Error_def error;							//	ErrorFlags
        public Kompresibilita kompresibilita = new Kompresibilita ();
        /// <summary>
        /// 9 equals the bytes Deserialize consumes: one error byte plus two 4-byte floats.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 9;


		public KompresibilitaJednobodova()
        {
        }
        public KompresibilitaJednobodova(MemoryStream memStream) : base(memStream, 0)
		{
        }
        public override string ToString()
        {
            return "Norma=" + kompresibilita.norma + ", prepoc_cislo=" + prepoc_cislo + ", stupenkompres=" + stupenkompres;
		}
		public override long Deserialize(MemoryStream memStream)
		{
			BinaryReader br = new BinaryReader(memStream);
			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;
			error = (Enums.KOMP_Error_def)br.ReadByte();
			prepoc_cislo = br.ReadSingle();
			stupenkompres = br.ReadSingle();
			return memStream.Position;
		}

        /// <summary>
        /// Writes 1 + 25 × 4 = 101 bytes in an order that differs from Kompresibilita.Serialize: md
        /// comes before N2_H2, and the row counts, TempMax, PresMax and the reference temperature
        /// and pressure are left out.
        /// </summary>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            bw.Write((byte)kompresibilita.norma);
            bw.Write(kompresibilita.TempMin);
            bw.Write(kompresibilita.PresMin);
            bw.Write(kompresibilita.CO2);
            bw.Write(kompresibilita.md);
            bw.Write(kompresibilita.N2_H2);
            bw.Write(kompresibilita.Vyhrevnost);
            bw.Write(kompresibilita.H2);
            bw.Write(kompresibilita.H2S);
            bw.Write(kompresibilita.He);
            bw.Write(kompresibilita.H2O);
            bw.Write(kompresibilita.O2);
            bw.Write(kompresibilita.Ar);
            bw.Write(kompresibilita.CO);
            bw.Write(kompresibilita.C1H4);
            bw.Write(kompresibilita.C2H6);
            bw.Write(kompresibilita.C3H8);
            bw.Write(kompresibilita.iC4H10);
            bw.Write(kompresibilita.nC4H10);
            bw.Write(kompresibilita.iC5H12);
            bw.Write(kompresibilita.nC5H12);
            bw.Write(kompresibilita.C6H14);
            bw.Write(kompresibilita.C7H16);
            bw.Write(kompresibilita.C8H18);
            bw.Write(kompresibilita.C9H20);
            bw.Write(kompresibilita.C10H22);
            return memStream;
        }
	}
}
