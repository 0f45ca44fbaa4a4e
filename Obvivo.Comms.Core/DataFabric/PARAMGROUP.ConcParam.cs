using System;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAMGROUP
    {
		/// <summary>
		/// Gas composition record: 1 byte for the standard plus 23 floats, 1 + 23*4 = 93 bytes.
		/// </summary>
		[Serializable]
		public class ConcParam : EntityFabric	
		{
			public Enums.PREPOCETPODLENORMY norma;
			public float		CO2;
			public float		N2_H2;
			public float		Vyhrevnost;
			public float		md;
			public float		H2;				// obsah H2 v plynu 		(min 0%, max 100.0%)
			public float		H2S;			// obsah H2S v plynu 		(min 0%, max 20.0%)
			public float		He;				// obsah He v plynu 		(min 0%, max 10.0%)
			public float		H2O;			// obsah H2O v plynu 		(min 0%, max 0.5%)
			public float		O2;				// obsah O2 v plynu 		(min 0%, max 10.0%)
			public float		Ar;				// obsah Argon v plynu 		(min 0%, max 5.0%)
			public float		CO;				// obsah CO v plynu 		(min 0%, max 5.0%)
			public float		C1H4;			// obsah Metanu v plynu 	(min 0%, max 100.0%)
			public float		C2H6;			// obsah Ethanu v plynu 	(min 0%, max 100.0%)
			public float		C3H8;			// obsah Propanu v plynu 	(min 0%, max 100.0%)
			public float		iC4H10;			// obsah i-Butanu v plynu 	(IsoButan) 	(min 0%, max 6.0%)
			public float		nC4H10;			// obsah n-Butanu v plynu 	(normalButan) 	(min 0%, max 6.0%)
			public float		iC5H12;			// obsah i-Pentanu v plynu 	(IsoPentan) 	(min 0%, max 2.0%)
			public float		nC5H12;			// obsah n-Pentanu v plynu 	(normalPentan) (min 0%, max 2.0%)
			public float		C6H14;			// obsah Hexanu v plynu 	(min 0%, max 2.0%)
			public float		C7H16;			// obsah Heptanu v plynu 	(min 0%, max 1.0%)
			public float		C8H18;			// obsah Oktanu v plynu 	(min 0%, max 1.0%)
			public float		C9H20;			// obsah Nonanu v plynu 	(min 0%, max 1.0%)
			public float		C10H22;			// obsah Decanu v plynu 	(min 0%, max 1.0%)
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 93;
			public ConcParam()
            {
            }
            public ConcParam(MemoryStream memStream) : base(memStream, 0)
			{
			}
			public override string ToString()
			{
				// md is printed under the label Hustota.
				return "Norma=" + norma + ", Vyhrevnost=" + Vyhrevnost + ", Hustota=" + md + ", CO2=" + CO2;
			}
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = DateTime.Now;
				// Field order here is the wire layout and must match Serialize one for one.
				norma =	(Enums.PREPOCETPODLENORMY)br.ReadByte();
				CO2 =	br.ReadSingle();
				N2_H2 =	br.ReadSingle();
				Vyhrevnost =	br.ReadSingle();
				md =	br.ReadSingle();
				H2 =	br.ReadSingle();
				H2S =	br.ReadSingle();
				He =	br.ReadSingle();
				H2O =	br.ReadSingle();
				O2 =	br.ReadSingle();
				Ar =	br.ReadSingle();
				CO =	br.ReadSingle();
				C1H4 =	br.ReadSingle();
				C2H6 =	br.ReadSingle();
				C3H8 =	br.ReadSingle();
				iC4H10 =	br.ReadSingle();
				nC4H10 =	br.ReadSingle();
				iC5H12 =	br.ReadSingle();
				nC5H12 =	br.ReadSingle();
				C6H14 = br.ReadSingle();
				C7H16 = br.ReadSingle();
				C8H18 = br.ReadSingle();
				C9H20 = br.ReadSingle();
				C10H22 = br.ReadSingle();
				// Delka is recounted from the stream, so a short stream yields less than 93.
				Delka = (ushort)(memStream.Position - StartPosition);
				return memStream.Position;
			}
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				// Serialize records the start position, but it does not update Delka.
				StartPosition = memStream.Position;
				bw.Write((byte)norma);
				bw.Write(CO2);
				bw.Write(N2_H2);
				bw.Write(Vyhrevnost);
				bw.Write(md);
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
}
