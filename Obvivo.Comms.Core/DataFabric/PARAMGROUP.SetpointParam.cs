/*
 * Reads and writes one numbered setpoint as a 5-byte record: a byte index followed by a 4-byte
 * float value.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAMGROUP
    {
		[Serializable]
		public class SetpointParam : EntityFabric	
		{
			public byte Cislo;
			public Single Hodnota;
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 5;
			public SetpointParam()
			{
			}
			public SetpointParam(MemoryStream memStream) : base(memStream, 0)
			{
			}
			public override string ToString()
			{
				return "Cislo=" + Cislo + ", Hodnota=" + Hodnota;
			}
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = DateTime.Now;
				Cislo = br.ReadByte();
				Hodnota = br.ReadSingle();
				// Stays 5 after a full read. If the stream ends first, ReadByte or ReadSingle
				// throws EndOfStreamException before this line.
				Delka = (ushort)(memStream.Position - StartPosition);
				return memStream.Position;
			}
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				StartPosition = memStream.Position;
				bw.Write(Cislo);
				bw.Write(Hodnota);
				return memStream;
			}
		}
	}
}
