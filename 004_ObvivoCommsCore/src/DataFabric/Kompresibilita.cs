/*
 * Holds one gas-composition and conversion-parameter record and moves it to and from a fixed
 * binary layout of 119 bytes: three single bytes followed by 29 four-byte floats. Deserialize and
 * Serialize walk the fields in the same order, so a record written by one reads back unchanged
 * through the other, and the byte count matches the Delka default. Both work from the stream's
 * current position and store it in StartPosition, but only Deserialize also sets TimeStamp.
 * ToString reports the norm and the range and reference fields, not the component values.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    [System.Serializable]
    public class Kompresibilita : EntityFabric
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ushort delka = 119;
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
        /// The enum goes on the wire as a single byte, so its values must fit in 0 to 255, and a
        /// byte with no named member still casts without error when read.
        /// </summary>
        public Enums.PREPOCETPODLENORMY norma;
        public byte countTlak;
        public byte countTeplo;
        public float TempMin;
        public float TempMax;
        public float PresMin;
        public float PresMax;
        public float CO2;
        public float N2_H2;
        public float md;
        public float Vyhrevnost;
        public float VztazTeplota;
        public float VztazTlak;
        public float H2;
        public float H2S;
        public float He;
        public float H2O;
        public float O2;
        public float Ar;
        public float CO;
        public float C1H4;
        public float C2H6;
        public float C3H8;
        public float iC4H10;
        public float nC4H10;
        public float iC5H12;
        public float nC5H12;
        public float C6H14;
        public float C7H16;
        public float C8H18;
        public float C9H20;
        public float C10H22;


        public Kompresibilita() { }
        public Kompresibilita(System.IO.MemoryStream memStream) : base(memStream, 0)
        {
        }


        public override string ToString()
        {
            return "Norma=" + norma.ToString() + " Výhřevnost=" + Vyhrevnost.ToString() + " VztTeplota=" +
                VztazTeplota.ToString() + " VztTlak=" + VztazTlak.ToString() + " TminT=" + TempMin.ToString() + " Tmax=" +
                TempMax.ToString() + " Pmin=" + PresMin.ToString() + " Pmax=" + PresMax.ToString();
        }


        public override long Deserialize(System.IO.MemoryStream memStream)
        {
            // The reader is not disposed because disposing a BinaryReader closes its stream by
            // default, which would close memStream for the caller.
            System.IO.BinaryReader reader = new System.IO.BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = System.DateTime.Now;

            // The read order must stay identical to the write order in Serialize, since moving or
            // adding a field shifts every later value and also means changing Delka. A stream that
            // ends early throws EndOfStreamException, and the fields read before that point keep
            // their new values.
            this.norma = (Obvivo.Comms.Core.DataFabric.Enums.PREPOCETPODLENORMY)reader.ReadByte();
            this.countTlak = reader.ReadByte();
            this.countTeplo = reader.ReadByte();
            this.TempMin = reader.ReadSingle();
            this.TempMax = reader.ReadSingle();
            this.PresMin = reader.ReadSingle();
            this.PresMax = reader.ReadSingle();
            this.CO2 = reader.ReadSingle();
            this.N2_H2 = reader.ReadSingle();
            this.md = reader.ReadSingle();
            this.Vyhrevnost = reader.ReadSingle();
            this.VztazTeplota = reader.ReadSingle();
            this.VztazTlak = reader.ReadSingle();
            this.H2 = reader.ReadSingle();
            this.H2S = reader.ReadSingle();
            this.He = reader.ReadSingle();
            this.H2O = reader.ReadSingle();
            this.O2 = reader.ReadSingle();
            this.Ar = reader.ReadSingle();
            this.CO = reader.ReadSingle();
            this.C1H4 = reader.ReadSingle();
            this.C2H6 = reader.ReadSingle();
            this.C3H8 = reader.ReadSingle();
            this.iC4H10 = reader.ReadSingle();
            this.nC4H10 = reader.ReadSingle();
            this.iC5H12 = reader.ReadSingle();
            this.nC5H12 = reader.ReadSingle();
            this.C6H14 = reader.ReadSingle();
            this.C7H16 = reader.ReadSingle();
            this.C8H18 = reader.ReadSingle();
            this.C9H20 = reader.ReadSingle();
            this.C10H22 = reader.ReadSingle();

            // For a full read this is 119 bytes past StartPosition, so a caller can go straight on
            // to the next record.
            return memStream.Position;
        }

        public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
            StartPosition = memStream.Position;

            // BinaryWriter writes each float as 4 little-endian bytes, which is the layout
            // Deserialize reads back.
            writer.Write((byte)this.norma);
            writer.Write(this.countTlak);
            writer.Write(this.countTeplo);
            writer.Write(this.TempMin);
            writer.Write(this.TempMax);
            writer.Write(this.PresMin);
            writer.Write(this.PresMax);
            writer.Write(this.CO2);
            writer.Write(this.N2_H2);
            writer.Write(this.md);
            writer.Write(this.Vyhrevnost);
            writer.Write(this.VztazTeplota);
            writer.Write(this.VztazTlak);
            writer.Write(this.H2);
            writer.Write(this.H2S);
            writer.Write(this.He);
            writer.Write(this.H2O);
            writer.Write(this.O2);
            writer.Write(this.Ar);
            writer.Write(this.CO);
            writer.Write(this.C1H4);
            writer.Write(this.C2H6);
            writer.Write(this.C3H8);
            writer.Write(this.iC4H10);
            writer.Write(this.nC4H10);
            writer.Write(this.iC5H12);
            writer.Write(this.nC5H12);
            writer.Write(this.C6H14);
            writer.Write(this.C7H16);
            writer.Write(this.C8H18);
            writer.Write(this.C9H20);
            writer.Write(this.C10H22);

            // The same stream is returned, positioned after the record, so writes can be chained.
            return memStream;
        }
    }
}
