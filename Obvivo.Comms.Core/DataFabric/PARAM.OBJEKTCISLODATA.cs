/*
 * Adds a one-byte number, a 7-byte label buffer and a 17-byte name buffer to OBJEKTDATA, and
 * appends the number after the base fields when serializing. Label and name fall back to generated
 * text whenever the first byte of their buffer is zero. Renumbering through the obsolete cislo
 * setter rebuilds the tree's occupancy table, refuses a taken number, and otherwise calls
 * ProhodZavislost with the old number.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;


namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		
		[Serializable()]
		public partial class OBJEKTCISLODATA : OBJEKTDATA
		{
			[XmlIgnore] public byte[] OznaceniRaw;
			[XmlIgnore]	public byte[] NazevRaw;
			
			public byte Cislo { get; set; }
			// Database index of a quantity (VELICINADATA.IDVDatabazi); 0 for other objects.
			[XmlIgnore] public int _IDV => (this as VELICINADATA)?.IDVDatabazi ?? 0;
			
			/// <summary>
			/// Relies on OznaceniRaw having been sized by Align; a zero first byte means no label
			/// is stored.
			/// </summary>
			[XmlIgnore] public bool OznaceniJeDefault
			{
				get
				{
					return OznaceniRaw[0] == 0;
				}
			}

			[XmlIgnore] public bool NazevJeDefault
			{
				get
				{
					return NazevRaw[0] == 0;
				}
			}
			
			[Obsolete("This property is Deprecated. Use Cislo instant cislo")]
			public byte cislo
			{
				get
				{
					return Cislo;
				}
				set
				{
					// The setter does nothing unless Attrib.MajiArchivniNeboOkamzitouHodnotu or
					// Attrib.VelicinyBezHodnoty is true, and also does nothing when the number is
					// unchanged.
					if(!Attrib.MajiArchivniNeboOkamzitouHodnotu && !Attrib.VelicinyBezHodnoty)
						return;

					byte vyzadaneCislo = Cislo;
					if(vyzadaneCislo == value)
						return;

					// Occupancy is rebuilt before the check. For example, with Cislo 3, value 5
					// and ObsazeniCisel[Typ][5] = 1, a message is raised and Cislo stays 3.
					OwnerTreeStructure.ZjistiObsazeniCisel();

					if(OwnerTreeStructure.ObsazeniCisel[Typ][(int)value] > 0)
					{
						CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null,
										ResourceString.GetString("STotoEisloJiExistuje")));
						return;
					}

					Cislo = (byte)value;
					ProhodZavislost(this, vyzadaneCislo);

					// Reassigned after ProhodZavislost, so the object ends with the requested
					// number whatever that call leaves in Cislo.
					Cislo = (byte)value;
				}
			}
			
			public string Nazev
			{
				get
				{
					if(NazevJeDefault)
						return DejNazev().Trim();

					return EntityFabric.GetString(NazevRaw, GetEncoding());
				}
				set
				{
					// Writes into the existing NazevRaw buffer, so the length set by Align is
					// kept.
					EntityFabric.StringToArray(value, NazevRaw, GetEncoding());
				}
			}

			public string Oznaceni
			{
				get
				{
					if(OznaceniJeDefault)
						return DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI_KONCOVKA, false).Trim();

					return EntityFabric.GetString(OznaceniRaw, GetEncoding());
				}
				set
				{
					EntityFabric.StringToArray(value, OznaceniRaw, GetEncoding());
				}
			}
			
			[XmlIgnore] public override ushort Delka { get; internal set; } = 4;
			
			public OBJEKTCISLODATA() {}
			
			public OBJEKTCISLODATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
				: base(memStream, parent, treeStructure) {}
			
			public OBJEKTCISLODATA(Enums.TYP typ, byte cislo)
				: this()
			{
				Typ    = typ;
				Cislo  = cislo;
				Align();
			}
			public object Clone()
			{
				// MemberwiseClone shares arrays, so the two text buffers are copied to keep edits
				// on the clone away from this object. Other reference fields remain shared.
				OBJEKTCISLODATA newObject = (OBJEKTCISLODATA)MemberwiseClone();

				newObject.NazevRaw = (byte[])NazevRaw.Clone();
				newObject.OznaceniRaw = (byte[])OznaceniRaw.Clone();
				return newObject;
			}
			public override string ToString()
			{
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Oznaceni='" + Oznaceni + "', Nazev='" + Nazev + "'";
			}
			public virtual double GetValue(BinaryReader reader)
			{
				return GetValueFull(reader);
			}
			
			public virtual double GetValueFull(BinaryReader reader)
			{
				// Reached by default through GetValue; subclasses must override one of the two to
				// return a value.
				throw new Exception("Missing GetArchivValue for type" + GetType());
			}
			
			public void Align()
			{
				OznaceniRaw = EntityFabric.Align(OznaceniRaw, 7);
				NazevRaw    = EntityFabric.Align(NazevRaw, 17);
			}
			
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				Align();
				base.Deserialize(memStream);
				Cislo = br.ReadByte();
				
				return memStream.Position;
			}
			
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				bw.Write(Cislo);

				ZapisDelku(memStream);
				return memStream;
			}
			
			public string DejNazevObjekt(int indexE3, string index, string oznaceniVeliciny = null)
			{
				string popisek;
				// The title comes from the device menu table only when the device supports it and
				// indexE3 is not -1, and otherwise from resources. Label text is appended only
				// when no label is stored.
				if(GetSYSTEMDATAKONST().UmiNovaGeneracePristrojuELCOR3 && indexE3 != -1)
				{
					popisek = PARAM.menuGetTitle(ParamJazykPristroje(), indexE3);
				}
				else
				{
					popisek = ResourceString.GetString(index, GetCultureInfo());
				}
				if(OznaceniJeDefault)
				{
					if(oznaceniVeliciny != null)
					{
						popisek += " " + oznaceniVeliciny.Trim();
					}
					else
					{
						popisek += " " + DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, true);
					}
				}
				return popisek;
			}
			
		}
	}
}
