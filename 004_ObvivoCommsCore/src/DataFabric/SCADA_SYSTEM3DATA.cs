/*
 * Reads and writes one record as a fixed sequence of little-endian binary fields on a MemoryStream
 * that the caller shares with other records. Deserialize and Serialize walk the same field order,
 * so a field added, removed or moved in one must change the same way in the other, or every later
 * field shifts. Both call Align first, because each byte-array read takes its count from that
 * array's current length. After the CRC32 values, four more fields are present only when Delka
 * leaves room for them, so records without that tail still decode.
 */
using System;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public partial class SCADA_SYSTEM3DATA : SCADA_item
		{
			/// <summary>
			/// Returns the stream's absolute position after the last field read, not the number of
			/// bytes used; a record that starts at position 100 and uses 230 bytes returns 330.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				// The reader is never disposed, because disposing a BinaryReader would also close
				// memStream, which the caller keeps using.
				BinaryReader reader = new BinaryReader(memStream);
				// The tail test further down measures bytes consumed from this position, so it has
				// to be taken before anything is read.
				base.StartPosition = memStream.Position;
				// Records when the record was decoded, by the local clock.
				base.TimeStamp = DateTime.Now;
				// Align has to come before the reads, because it sets the width of each byte field
				// that the ReadBytes calls below use as their count.
				this.Align();
				base.Data = this.DejData(memStream);
				// The Delka read here replaces the current length and later decides whether the
				// tail fields are read.
				this.Delka = reader.ReadUInt16();
				// Casting a byte to Enums.TYP does no checking, so a value with no named member is
				// stored as it is.
				this.Typ = (Enums.TYP)reader.ReadByte();
				this.TypPristroje = (Enums.TYP)reader.ReadByte();
				this.VyrobniCisloPristroje = reader.ReadUInt32();
				// If the stream ends early, ReadBytes returns a shorter array instead of failing,
				// while the number and float reads throw EndOfStreamException.
				this.VerzeSWRaw = reader.ReadBytes(this.VerzeSWRaw.Length);
				this.VerzeProtokolu = reader.ReadByte();
				this.RegionPouziti = reader.ReadByte();
				this.NazevStaniceRaw = reader.ReadBytes(this.NazevStaniceRaw.Length);
				this.PristupNaData = reader.ReadByte();
				this.CRCPARAMETRU = reader.ReadUInt16();
				this.NejmensiPerioda = reader.ReadByte();
				this.PeriodaArchivu = reader.ReadUInt16();
				this.VztaznyTlak = reader.ReadSingle();
				this.VztaznaTeplota = reader.ReadSingle();
				this.PrepocetPodleNormy = reader.ReadByte();
				this.CO2 = reader.ReadSingle();
				this.N2_H2 = reader.ReadSingle();
				this.SpalneTeplo = reader.ReadSingle();
				this.Hutnota = reader.ReadSingle();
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
				this.DelkaZaznamuArchivuDat = reader.ReadUInt16();
				this.DelkaZaznamuArchivuBin = reader.ReadUInt16();
				this.DelkaZaznamuArchivuDen = reader.ReadUInt16();
				this.DelkaZaznamuArchivuMesic = reader.ReadUInt16();
				// Chyby reads from the same stream, so its bytes sit between the monthly archive
				// length and the IR settings, and the reader carries on from wherever Chyby leaves
				// the position.
				this.Chyby.Deserialize(memStream);
				this.RychlostIRHlavice = reader.ReadByte();
				this.ProtokolIRHlavice = reader.ReadByte();
				this.BitControlIRHlavice = reader.ReadByte();
				this.Rychlost_0 = reader.ReadByte();
				this.Protokol_0 = reader.ReadByte();
				this.BitControl_0 = reader.ReadByte();
				this.Rychlost_1 = reader.ReadByte();
				this.Protokol_1 = reader.ReadByte();
				this.BitControl_1 = reader.ReadByte();
				this.Rychlost_2 = reader.ReadByte();
				this.Protokol_2 = reader.ReadByte();
				this.BitControl_2 = reader.ReadByte();
				this.PlynarenskaHodina = reader.ReadByte();
				this.BarometrickyTlak = reader.ReadSingle();
				this.Vyska = reader.ReadSingle();
				this.Volne1 = reader.ReadBytes(this.Volne1.Length);
				this.DelkaZaznamuArchivuStatusu = reader.ReadUInt16();
				this.TypTlakDefaultJednotka = reader.ReadByte();
				this.TlakDefaultJednotkaRaw = reader.ReadBytes(this.TlakDefaultJednotkaRaw.Length);
				this.TypTeplotaDefaultJednotka = reader.ReadByte();
				this.TeplotaDefaultJednotkaRaw = reader.ReadBytes(this.TeplotaDefaultJednotkaRaw.Length);
				this.TypVyskaDefaultJednotka = reader.ReadByte();
				this.VyskaDefaultJednotkaRaw = reader.ReadBytes(this.VyskaDefaultJednotkaRaw.Length);
				this.TypSpalneTeploDefaultJednotka = reader.ReadByte();
				this.SpalneTeploDefaultJednotkaRaw = reader.ReadBytes(this.SpalneTeploDefaultJednotkaRaw.Length);
				this.RegionDST = reader.ReadByte();
				// The byte is read as signed, so stored values 128 to 255 come out as -128 to -1.
				this.PosunGMT = reader.ReadSByte();
				this.DelkaZaznamuArchivuFakturacni = reader.ReadUInt16();
				this.PodminkyProSpalneTeplo = reader.ReadByte();
				this.VariantaPristroje = reader.ReadByte();
				this.volne4 = reader.ReadByte();
				this.BitControl = reader.ReadByte();
				this.PocetCelychMistObjemPrep = reader.ReadSByte();
				this.PocetBituVlastnostiPristroje = reader.ReadByte();
				this.VlastnostiPristroje = reader.ReadBytes(this.VlastnostiPristroje.Length);
				this.VerzeMetrologRaw = reader.ReadBytes(this.VerzeMetrologRaw.Length);
				this.CRCMetrolog = reader.ReadUInt16();
				this.CRC32Metrolog = reader.ReadUInt32();
				this.CRC32App = reader.ReadUInt32();
				// Delka is widened to long for the comparison. For example, with Delka 240 and 230
				// bytes read since StartPosition, all four tail fields are read; when Delka is
				// equal to or less than the bytes read, they keep their current values.
				if (memStream.Position - base.StartPosition < (long)((ulong)this.Delka))
				{
					this.MinMezTeploty = reader.ReadSingle();
					this.PodminkyProHutnotu = reader.ReadByte();
					this.TypHutnotaDefaultJednotka = reader.ReadByte();
					this.HutnotaDefaultJednotka = reader.ReadBytes(this.HutnotaDefaultJednotka.Length);
				}
				return memStream.Position;
			}

			/// <summary>
			/// Writes the optional tail only when Delka extends past the bytes written before it,
			/// matching the test in Deserialize.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				// The writer is never disposed, so memStream stays open; BinaryWriter passes each
				// value straight to the stream, so Chyby.Serialize below lands in order between
				// the writer calls.
				BinaryWriter writer = new BinaryWriter(memStream);
				this.Align();
				// This is where the Delka bytes begin, so the tail test below counts those two
				// bytes along with every later field.
				long startPosition = memStream.Position;
				writer.Write(this.Delka);
				writer.Write((byte)this.Typ);
				writer.Write((byte)this.TypPristroje);
				writer.Write(this.VyrobniCisloPristroje);
				// Byte arrays are written without a length prefix, so their widths must match the
				// counts that Deserialize passes to ReadBytes.
				writer.Write(this.VerzeSWRaw);
				writer.Write(this.VerzeProtokolu);
				writer.Write(this.RegionPouziti);
				writer.Write(this.NazevStaniceRaw);
				writer.Write(this.PristupNaData);
				writer.Write(this.CRCPARAMETRU);
				writer.Write(this.NejmensiPerioda);
				writer.Write(this.PeriodaArchivu);
				writer.Write(this.VztaznyTlak);
				writer.Write(this.VztaznaTeplota);
				writer.Write(this.PrepocetPodleNormy);
				writer.Write(this.CO2);
				writer.Write(this.N2_H2);
				writer.Write(this.SpalneTeplo);
				writer.Write(this.Hutnota);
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
				writer.Write(this.DelkaZaznamuArchivuDat);
				writer.Write(this.DelkaZaznamuArchivuBin);
				writer.Write(this.DelkaZaznamuArchivuDen);
				writer.Write(this.DelkaZaznamuArchivuMesic);
				this.Chyby.Serialize(memStream);
				writer.Write(this.RychlostIRHlavice);
				writer.Write(this.ProtokolIRHlavice);
				writer.Write(this.BitControlIRHlavice);
				writer.Write(this.Rychlost_0);
				writer.Write(this.Protokol_0);
				writer.Write(this.BitControl_0);
				writer.Write(this.Rychlost_1);
				writer.Write(this.Protokol_1);
				writer.Write(this.BitControl_1);
				writer.Write(this.Rychlost_2);
				writer.Write(this.Protokol_2);
				writer.Write(this.BitControl_2);
				writer.Write(this.PlynarenskaHodina);
				writer.Write(this.BarometrickyTlak);
				writer.Write(this.Vyska);
				writer.Write(this.Volne1);
				writer.Write(this.DelkaZaznamuArchivuStatusu);
				writer.Write(this.TypTlakDefaultJednotka);
				writer.Write(this.TlakDefaultJednotkaRaw);
				writer.Write(this.TypTeplotaDefaultJednotka);
				writer.Write(this.TeplotaDefaultJednotkaRaw);
				writer.Write(this.TypVyskaDefaultJednotka);
				writer.Write(this.VyskaDefaultJednotkaRaw);
				writer.Write(this.TypSpalneTeploDefaultJednotka);
				writer.Write(this.SpalneTeploDefaultJednotkaRaw);
				writer.Write(this.RegionDST);
				writer.Write(this.PosunGMT);
				writer.Write(this.DelkaZaznamuArchivuFakturacni);
				writer.Write(this.PodminkyProSpalneTeplo);
				writer.Write(this.VariantaPristroje);
				writer.Write(this.volne4);
				writer.Write(this.BitControl);
				writer.Write(this.PocetCelychMistObjemPrep);
				writer.Write(this.PocetBituVlastnostiPristroje);
				writer.Write(this.VlastnostiPristroje);
				writer.Write(this.VerzeMetrologRaw);
				writer.Write(this.CRCMetrolog);
				writer.Write(this.CRC32Metrolog);
				writer.Write(this.CRC32App);
				if (memStream.Position - startPosition < (long)((ulong)this.Delka))
				{
					writer.Write(this.MinMezTeploty);
					writer.Write(this.PodminkyProHutnotu);
					writer.Write(this.TypHutnotaDefaultJednotka);
					writer.Write(this.HutnotaDefaultJednotka);
				}
				// Returns the stream it was given, now positioned after the last field written.
				return memStream;
			}
		}
	}
}
