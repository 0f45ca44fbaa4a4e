using System;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Compressibility inputs: 3 bytes plus 29 floats, 3 + 29*4 = 119 bytes.
    /// </summary>
    [Serializable]
    public class Kompresibilita : EntityFabric
    {
        public Enums.PREPOCETPODLENORMY norma;
        /// <summary>
        /// The comment's 3*15 gives a maximum of 45 rows.
        /// </summary>
        public byte  countTlak;      // radku pro tlak			(min 0, max 3*15)
        /// <summary>
        /// The comment's 3*11 gives a maximum of 33 rows.
        /// </summary>
        public byte countTeplo;      // radku pro teplotu 	    (min 0, max 3*11)
        public float	TempMin;        // minimalni teplota		(min -40C, max -30C)          
        public float	TempMax;        // maximalni teplota		(min 60C, max 100C)   
        public float	PresMin;        // minimalni tlak			(min 0 barg, max 5 barg)
        public float	PresMax;        // maximalni tlak 			(min 70 barg, max 101.000 barg)
        public float	CO2;			// obsah CO2 v plynu 		(min 0.5%, max 20.0%)
        /// <summary>
        /// The upper limit here is 50%, which is wider than for most components.
        /// </summary>
        public float	N2_H2;          // obsah N2 v plynu 		(min 0%, max 50.0%!)
        public float	md;				// hustota vzduchu pri referencnich podminkach
        public float	Vyhrevnost;		// vyhrevnost plynu v MJoul
        /// <summary>
        /// VztazTeplota and VztazTlak sit between the range fields and the components here, which
        /// they do not do in ConcParam.
        /// </summary>
        public float	VztazTeplota;	// referencni teplota
        public float	VztazTlak;		// referencni tlak

        public float	H2;				// obsah H2 v plynu 		(min 0%, max 100.0%)
        public float	H2S;			// obsah H2S v plynu 		(min 0%, max 20.0%)
        public float	He;				// obsah He v plynu 		(min 0%, max 10.0%)
        public float	H2O;			// obsah H2O v plynu 		(min 0%, max 0.5%)
        public float	O2;				// obsah O2 v plynu 		(min 0%, max 10.0%)
        public float	Ar;				// obsah Argon v plynu 		(min 0%, max 5.0%)
        public float	CO;				// obsah CO v plynu 		(min 0%, max 5.0%)
        public float	C1H4;			// obsah Metanu v plynu 	(min 0%, max 100.0%)
        public float	C2H6;			// obsah Ethanu v plynu 	(min 0%, max 100.0%)
        public float	C3H8;			// obsah Propanu v plynu 	(min 0%, max 100.0%)
        public float	iC4H10;			// obsah i-Butanu v plynu 	(IsoButan) 	(min 0%, max 6.0%)
        public float	nC4H10;			// obsah n-Butanu v plynu 	(normalButan) 	(min 0%, max 6.0%)
        public float	iC5H12;			// obsah i-Pentanu v plynu 	(IsoPentan) 	(min 0%, max 2.0%)
        public float	nC5H12;			// obsah n-Pentanu v plynu 	(normalPentan) (min 0%, max 2.0%)
        public float	C6H14;			// obsah Hexanu v plynu 	(min 0%, max 2.0%)
        public float	C7H16;			// obsah Heptanu v plynu 	(min 0%, max 1.0%)
        public float	C8H18;			// obsah Oktanu v plynu 	(min 0%, max 1.0%)
        public float	C9H20;			// obsah Nonanu v plynu 	(min 0%, max 1.0%)
        public float	C10H22;			// obsah Decanu v plynu 	(min 0%, max 1.0%)
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 119;
		public Kompresibilita()
        {
        }
        public Kompresibilita(MemoryStream memStream) : base(memStream, 0)
		{
        }
        public override string ToString()
        {
            return "Norma=" + norma + ", Vyhrevnost=" + Vyhrevnost + ", VztazTeplota=" + VztazTeplota + ", VztazTlak=" + VztazTlak
                + ", Temp=" + TempMin + "-" + TempMax
                + ", Pres=" + PresMin + "-" + PresMax;
		}
		/// <summary>
		/// Unlike the other records, this method leaves Delka at its default and does not recount
		/// it.
		/// </summary>
		public override long Deserialize(System.IO.MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            // The read order is the wire layout and is mirrored exactly by Serialize.
            norma = (Enums.PREPOCETPODLENORMY)br.ReadByte();
            countTlak		= br.ReadByte();
            countTeplo		= br.ReadByte();
            TempMin			= br.ReadSingle();
            TempMax			= br.ReadSingle();
            PresMin			= br.ReadSingle();
            PresMax			= br.ReadSingle();
            CO2				= br.ReadSingle();
            N2_H2			= br.ReadSingle();
            md				= br.ReadSingle();
            Vyhrevnost		= br.ReadSingle();
            VztazTeplota	= br.ReadSingle();
            VztazTlak		= br.ReadSingle();
            // From this field on, the component order is the same as in ConcParam, starting at H2.
            H2				= br.ReadSingle();
            H2S				= br.ReadSingle();
            He				= br.ReadSingle();
            H2O				= br.ReadSingle();
            O2				= br.ReadSingle();
            Ar				= br.ReadSingle();
            CO				= br.ReadSingle();
            C1H4			= br.ReadSingle();
            C2H6			= br.ReadSingle();
            C3H8			= br.ReadSingle();
            iC4H10			= br.ReadSingle();
            nC4H10			= br.ReadSingle();
            iC5H12			= br.ReadSingle();
            nC5H12			= br.ReadSingle();
            C6H14			= br.ReadSingle();
            C7H16			= br.ReadSingle();
            C8H18			= br.ReadSingle();
            C9H20			= br.ReadSingle();
            C10H22			= br.ReadSingle();
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);
            // StartPosition is set here, but nothing in this method reads it.
            StartPosition = memStream.Position;
            bw.Write((byte)norma);
            bw.Write(countTlak);
            bw.Write(countTeplo);
            bw.Write(TempMin);
            bw.Write(TempMax);
            bw.Write(PresMin);
            bw.Write(PresMax);
            bw.Write(CO2);
            bw.Write(N2_H2);
            bw.Write(md);
            bw.Write(Vyhrevnost);
            bw.Write(VztazTeplota);
            bw.Write(VztazTlak);
            bw.Write(H2);
            bw.Write(H2S);
            bw.Write(He);
            bw.Write(H2O);
            bw.Write(O2);
            bw.Write(Ar);
            bw.Write(CO);
            bw.Write(C1H4);
            bw.Write(C2H6);
            bw.Write(C3H8);
            bw.Write(iC4H10);
            bw.Write(nC4H10);
            bw.Write(iC5H12);
            bw.Write(nC5H12);
            bw.Write(C6H14);
            bw.Write(C7H16);
            bw.Write(C8H18);
            bw.Write(C9H20);
            bw.Write(C10H22);
            return memStream;
        }
	}
}
