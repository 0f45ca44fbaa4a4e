/*
 * Pairs a Kompresibilita record with two computed results and an error code, and uses a different
 * layout in each direction. Serialize sends 101 bytes taken from the embedded record, while
 * Deserialize reads only 9 bytes into the result fields. Delka holds 9, the size of the read side.
 * Deserialize never touches the embedded record, so its values stay as the caller set them.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    [System.Serializable]
    public class KompresibilitaJednobodova : EntityFabric
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort delka = 9;
        [System.Xml.Serialization.XmlIgnore]
        public override ushort Delka
        {
            get
            {
                return delka;
            }
            internal set
            {
                delka = value;
            }
        }

        /// <summary>
        /// It is created up front so that Serialize and ToString can read its fields on a new
        /// instance without a null check.
        /// </summary>
        public Kompresibilita kompresibilita = new Kompresibilita();
        public float prepoc_cislo;
        public float stupenkompres;
        public Enums.KOMP_Error_def error;

        public KompresibilitaJednobodova()
        {}

        public KompresibilitaJednobodova(System.IO.MemoryStream memStream) : base(memStream, 0)
        {
        }

        public override string ToString()
        {
           return "Norma:" + kompresibilita.norma.ToString() + " prepocitavacKoef:" + prepoc_cislo.ToString() +
                " stupKompr:" + stupenkompres.ToString();
        }


        public override long Deserialize(System.IO.MemoryStream memStream)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = System.DateTime.Now;

            // Exactly 9 bytes are read: the error byte, then prepoc_cislo, then stupenkompres.
            this.error = (Obvivo.Comms.Core.DataFabric.Enums.KOMP_Error_def)reader.ReadByte();
            prepoc_cislo = reader.ReadSingle();
            this.stupenkompres = reader.ReadSingle();

            return memStream.Position;
        }

        public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
            StartPosition = memStream.Position;

            // Only part of the embedded record is sent, and in its own order. md comes before
            // N2_H2, unlike in Kompresibilita.Serialize, and only the minimum temperature and
            // pressure are included. The total is 1 byte plus 25 floats, which is 101 bytes.
            writer.Write((byte)kompresibilita.norma);
            writer.Write(kompresibilita.TempMin);
            writer.Write(kompresibilita.PresMin);
            writer.Write(kompresibilita.CO2);
            writer.Write(kompresibilita.md);
            writer.Write(kompresibilita.N2_H2);
            writer.Write(kompresibilita.Vyhrevnost);
            writer.Write(kompresibilita.H2);
            writer.Write(kompresibilita.H2S);
            writer.Write(kompresibilita.He);
            writer.Write(kompresibilita.H2O);
            writer.Write(kompresibilita.O2);
            writer.Write(kompresibilita.Ar);
            writer.Write(kompresibilita.CO);
            writer.Write(kompresibilita.C1H4);
            writer.Write(kompresibilita.C2H6);
            writer.Write(kompresibilita.C3H8);
            writer.Write(kompresibilita.iC4H10);
            writer.Write(kompresibilita.nC4H10);
            writer.Write(kompresibilita.iC5H12);
            writer.Write(kompresibilita.nC5H12);
            writer.Write(kompresibilita.C6H14);
            writer.Write(kompresibilita.C7H16);
            writer.Write(kompresibilita.C8H18);
            writer.Write(kompresibilita.C9H20);
            writer.Write(kompresibilita.C10H22);

            return memStream;
        }
    }
}
