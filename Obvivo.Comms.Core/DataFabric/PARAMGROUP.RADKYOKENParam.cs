/*
 * Serialises an Id byte followed by a counted list of PARAM.RADKYOKEN entries. Each entry reads
 * and writes its own bytes from the same stream. PocetRadkuOken ties the count byte to the list
 * size, so setting it resizes the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAMGROUP
    {
		[Serializable]
		public class RADKYOKENParam : EntityFabric
		{
			public byte Id;
			public List<PARAM.RADKYOKEN> RadkyOken;
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 11;
			public RADKYOKENParam()
			{
			}
			public RADKYOKENParam(MemoryStream memStream) : base(memStream, 0)
			{
			}
			[XmlIgnore]
			public byte PocetRadkuOken
			{
				get
				{
					// The count is cast to byte, so a list of more than 255 entries wraps; for
					// example, 300 gives 44.
					return (byte)(RadkyOken?.Count ?? 0);
				}
				set
				{
					if (RadkyOken == null) RadkyOken = new List<PARAM.RADKYOKEN>();
					if (value > RadkyOken.Count)
					{
						while ((value - RadkyOken.Count) > 0)
						{
							RadkyOken.Add(new PARAM.RADKYOKEN());
						}
					}
					if (value < RadkyOken.Count)
					{
						// Trims from the end; for example, with 5 entries and value 2, entries 2
						// to 4 are removed.
						RadkyOken.RemoveRange(value, (RadkyOken.Count - value));
					}
				}
			}
			public override string ToString()
			{
				// Shows only the first entry, if there is one.
				return "PocetRadku=" + PocetRadkuOken + ", [" + (PocetRadkuOken > 0 ? RadkyOken[0]?.ToString() : "") + "]";
			}
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				RadkyOken = new List<PARAM.RADKYOKEN>();
				Id = br.ReadByte();
				// Setting the count fills the new list with fresh entries, which the loop then
				// deserialises in place.
				PocetRadkuOken = br.ReadByte();
				for (int i = 0; i < PocetRadkuOken; i++)
				{
					RadkyOken[i].Deserialize(memStream);
				}
				// The length varies with the entry count, so it is recomputed from the stream
				// position instead of staying at 11.
				Delka = (ushort)(memStream.Position - StartPosition);
				return memStream.Position;
			}
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				bw.Write(Id);
				bw.Write(PocetRadkuOken);
				for (int i = 0; i < PocetRadkuOken; i++)
				{
					RadkyOken[i].Serialize(memStream);
				}
				return memStream;
			}
		}

	}
}
