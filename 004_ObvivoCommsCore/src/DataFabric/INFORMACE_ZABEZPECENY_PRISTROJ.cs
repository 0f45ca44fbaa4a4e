/*
 * Reads and writes a device security record: a flags byte PristupNaData, a CRC, then a 12-byte
 * tail with security level, type, device and board serial numbers, OEM and variant. Each Boolean
 * property tests one bit of PristupNaData through EntityFabric.GetBool. Deserialize accepts short
 * records and leaves the tail at its current values, while Serialize always writes the full 15
 * bytes.
 */
namespace Obvivo.Comms.Core.DataFabric {

	using System;
	using System.IO;
	using System.Xml.Serialization;

#pragma warning disable

	[Serializable]
	public class INFORMACE_ZABEZPECENY_PRISTROJ : EntityFabric {

		private UInt16 delkaStruktury = 15;

		[XmlIgnore]
		public override UInt16 Delka {
			get { return delkaStruktury; }
			internal set { delkaStruktury = value; }
		}
		public UInt16 CRC = 0;
		/// <summary>
		/// The default 3 sets only the two bits that HesloProZapis and HesloProCteni test.
		/// </summary>
		public Byte PristupNaData = 3;
		public Enums.UROVEN_BEZPECNOSTI UrovenBezpecosti = Enums.UROVEN_BEZPECNOSTI.UMI_BYT_ZABEZPECENY;
		public Enums.TYP Typ = Enums.TYP.ZADNY;
		public UInt32 VyrobniCisloPristroje = 0;
		public UInt32 VyrobniCisloDesky = 0;
		public Enums.OEM_Version oem = Enums.OEM_Version.PELMELIO;
		public Byte VariantaPristroje = 0;

		public Boolean PrepinacServisni {
			get {
				return EntityFabric.GetBool(PristupNaData, (Byte)(1 << 3));
			}
		}

		public Boolean PrepinacMetrologicky {
			get {
				return EntityFabric.GetBool(PristupNaData, (Byte)(1 << 2));
			}
		}

		public Boolean HesloProCteni {
			get {
				return EntityFabric.GetBool(PristupNaData, (Byte)(1 << 1));
			}
		}

		public Boolean HesloProZapis {
			get {
				return EntityFabric.GetBool(PristupNaData, (Byte)(1 << 0));
			}
		}

		public Boolean SitoveNapajeniAMR3 {
			get {
				return EntityFabric.GetBool(PristupNaData, (Byte)(1 << 5));
			}
		}

		public Boolean PrekrocenPocetAtaku {
			get {
				return EntityFabric.GetBool(PristupNaData, (Byte)(1 << 6));
			}
		}

		public INFORMACE_ZABEZPECENY_PRISTROJ() {
		}

		public INFORMACE_ZABEZPECENY_PRISTROJ(MemoryStream memStream) : base(memStream) {
		}

		public INFORMACE_ZABEZPECENY_PRISTROJ(Byte[] Buffer, Int32 Offset, UInt32 AdresaDatBase = 0) : base(Buffer, ref Offset, AdresaDatBase) {
		}

		public override String ToString() {
			return UrovenBezpecosti.ToString() + " " + Typ.ToString() + " " + oem.ToString() + " " + VyrobniCisloPristroje + " " + VyrobniCisloDesky;
		}

		public override Int64 Deserialize(MemoryStream memStream) {
			BinaryReader Col = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			PristupNaData = Col.ReadByte();
			CRC = Col.ReadUInt16();
			// The tail is 1 + 1 + 4 + 4 + 1 + 1 = 12 bytes and is read only when all 12 remain;
			// otherwise those fields keep their current values.
			if (memStream.Position + 12 <= memStream.Length) {
				UrovenBezpecosti = (Enums.UROVEN_BEZPECNOSTI)Col.ReadByte();
				Typ = (Enums.TYP)Col.ReadByte();
				VyrobniCisloPristroje = Col.ReadUInt32();
				VyrobniCisloDesky = Col.ReadUInt32();
				oem = (Enums.OEM_Version)Col.ReadByte();
				VariantaPristroje = Col.ReadByte();
			}
			return memStream.Position;
		}

		public override MemoryStream Serialize(MemoryStream memStream) {
			BinaryWriter Col = new BinaryWriter(memStream);

			Col.Write(PristupNaData);
			Col.Write(CRC);
			// Enums are written as single bytes, matching the byte reads and casts in Deserialize.
			Col.Write((Byte)UrovenBezpecosti);
			Col.Write((Byte)Typ);
			Col.Write(VyrobniCisloPristroje);
			Col.Write(VyrobniCisloDesky);
			Col.Write((Byte)oem);
			Col.Write(VariantaPristroje);
			return memStream;
		}
	}
}
