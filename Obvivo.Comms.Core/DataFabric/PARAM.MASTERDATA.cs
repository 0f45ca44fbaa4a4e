/*
 * Defines the binary layouts of several parameter records that are read from and written to a
 * shared MemoryStream one field at a time, in a fixed order. Where a type has both Serialize and
 * Deserialize, both must list the same fields in the same order and widths, because the fields
 * written here carry no tags or length prefixes. Most records call Align, then the base class,
 * then their own values and address references, and end by calling ZapisDelku. MASTERDATA calls
 * Align but not the base class, and records StartPosition and TimeStamp itself. Each address
 * reference is re-linked after construction from a stream, and every link-maintenance override
 * passes the call on to each reference in turn.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class KODVSTUPUDATA : PARAM.VELICINADATA
		{
            /// <summary>
            /// Align runs before base.Serialize, so any fixed-width arrays it sizes already have
            /// their final length when the base class and this method write them. The values after
            /// the base fields are written in declaration order. Each Write picks its overload from
            /// the property's type, so changing a property's type changes the byte count on the
            /// wire.
            /// </summary>
            public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                // The writer is not disposed, because disposing a BinaryWriter also closes the
                // underlying stream, and the caller keeps using memStream after this returns.
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                writer.Write(PoradiCitacePrep);
                writer.Write(PoradiBitu);
                writer.Write(PocetBytuKodu);
                writer.Write(PocetKodu);
                writer.Write(SeznamKodu);
                writer.Write(OznaceniRaw);
                // Called last, when the stream is positioned just past every field of this record.
                ZapisDelku(memStream, 0);
                return memStream;
            }
        }
        /// <summary>
        /// Holds the values used to compute the conversion factor in PrepHodnota, plus three
        /// address references that can take temperature and pressure from ANALOGDATA objects
        /// elsewhere in the tree.
        /// </summary>
        public class KOEFPREPDATA : PARAM.VELICINADESETINYDATA
		{
            /// <summary>
            /// The three references are written to the stream in a different order from their
            /// declaration: temperature, then pressure, then the three substitute floats, then the
            /// compressibility reference.
            /// </summary>
            public PARAM.ADRESATYPCISLO AdresaDatTeploty;
            public PARAM.ADRESATYPCISLO AdresaDatTlaku;
            public PARAM.ADRESATYPCISLO AdresaDatKompresibility_Z;
            /// <summary>
            /// XmlIgnore keeps this fixed value out of XML, and the internal setter stops code
            /// outside the assembly from changing it.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 64;

            /// <summary>
            /// The parameterless constructor is the one XmlSerializer uses. It does not call
            /// RebuildParent, so the references are linked only on the stream path or through a
            /// later call.
            /// </summary>
            public KOEFPREPDATA()
            {
            }

            /// <summary>
            /// The base constructor runs first with the stream. Only after that does each address
            /// reference get this instance as its parent, so whatever the base set up is re-linked
            /// to the derived object and not to a half-built one.
            /// </summary>
            public KOEFPREPDATA(System.IO.MemoryStream memStream, PARAM.OBJEKTDATA parent, PARAM.TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
                AdresaDatTeploty.RebuildParent(this);
                AdresaDatTlaku.RebuildParent(this);
                AdresaDatKompresibility_Z.RebuildParent(this);
            }
            public float NahradniTlak { get; set; }
            public float NahradniTeplota { get; set; }
            public float NahradniKompresibilita { get; set; }
            /// <summary>
            /// Stored and serialized as a single byte. The five flag properties below are views
            /// onto parts of this byte.
            /// </summary>
            public byte ZpusobVypoctu { get; set; }
            /// <summary>
            /// Each flag property passes its own single-bit mask (1, 2, 4, 8 or 16) for
            /// ZpusobVypoctu to EntityFabric. Because the masks do not overlap, the five flags map
            /// to five separate bits of the one byte. No property here uses masks 32, 64 or 128.
            /// </summary>
            public bool ModVypoctuKompres
            {
                get
                {
                    return EntityFabric.GetBool(ZpusobVypoctu, 1);
                }
                set
                {
                    ZpusobVypoctu = EntityFabric.SetBool(ZpusobVypoctu, 1, value);
                }
            }
            public bool ModZiskaniKompres
            {
                get
                {
                    return EntityFabric.GetBool(ZpusobVypoctu, 2);
                }
                set
                {
                    ZpusobVypoctu = EntityFabric.SetBool(ZpusobVypoctu, 2, value);
                }
            }
            public bool ModVypoctuTlaku
            {
                get
                {
                    return EntityFabric.GetBool(ZpusobVypoctu, 4);
                }
                set
                {
                    ZpusobVypoctu = EntityFabric.SetBool(ZpusobVypoctu, 4, value);
                }
            }
            public bool ModVypoctuTeploty
            {
                get
                {
                    return EntityFabric.GetBool(ZpusobVypoctu, 8);
                }
                set
                {
                    ZpusobVypoctu = EntityFabric.SetBool(ZpusobVypoctu, 8, value);
                }
            }
            public bool ModPouzitiBarRef
            {
                get
                {
                    return EntityFabric.GetBool(ZpusobVypoctu, 16);
                }
                set
                {
                    ZpusobVypoctu = EntityFabric.SetBool(ZpusobVypoctu, 16, value);
                }
            }
            /// <summary>
            /// Read-only and computed on every access, so its value follows later changes to the
            /// referenced objects, the substitute values and the tree's SystemData.
            /// </summary>
            public double PrepHodnota
            {
                get
                {
                    // The as casts yield null when a reference points at anything other than
                    // ANALOGDATA, or at nothing. In that case the matching Nahradni value is used
                    // instead.
                    ANALOGDATA analogTeploty = AdresaDatTeploty.TypCisloObjekt as PARAM.ANALOGDATA;
                    ANALOGDATA analogTlaku = AdresaDatTlaku.TypCisloObjekt as PARAM.ANALOGDATA;
                    double teplota = NahradniTeplota;
                    double tlak = NahradniTlak;
                    if (analogTeploty != null)
                    {
                        // The upper end of the analog's measuring range (MaxMericiRozsah) is used
                        // here, not a live reading. It is shifted by the unit's offset and divided
                        // by the unit's digit factor. For example, a range end of 50 with offset 0
                        // and digit 1 gives teplota = 50.
                        teplota = (analogTeploty.MaxMericiRozsah - Constants.OffsetJednotek[analogTeploty.TypJednotky]) / Constants.DigitJednotek[analogTeploty.TypJednotky];
                    }
                    if (analogTlaku != null)
                    {
                        tlak = (analogTlaku.MaxMericiRozsah - Constants.OffsetJednotek[analogTlaku.TypJednotky]) / Constants.DigitJednotek[analogTlaku.TypJednotky];
                    }
                    // This is the conversion factor (p / p_ref) * ((T_ref + K) / (T + K)), where K
                    // is the Kelvin offset from Constants. For example, with p = 4, p_ref = 1, T =
                    // 20, T_ref = 0 and K = 273.15, the result is 4 * 273.15 / 293.15 ≈ 3.727. A
                    // zero VztaznyTlak gives infinity or NaN rather than an exception, because the
                    // arithmetic is in double.
                    return tlak / OwnerTreeStructure.SystemData.VztaznyTlak * ((OwnerTreeStructure.SystemData.VztaznaTeplota + Constants.OffsetJednotek[Enums.UNIT.Kelvin]) / (teplota + Constants.OffsetJednotek[Enums.UNIT.Kelvin]));
                }
            }

            /// <summary>
            /// The same three-way pass-through is used by the next three methods. Adding a fourth
            /// reference means updating all of them, as well as AdresaDatList, Serialize and
            /// Deserialize.
            /// </summary>
            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaDatTeploty.AdresaDatDoOBJEKTDATA();
                AdresaDatTlaku.AdresaDatDoOBJEKTDATA();
                AdresaDatKompresibility_Z.AdresaDatDoOBJEKTDATA();
            }

            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaDatTeploty.OBJEKTDATADoAdresaDat();
                AdresaDatTlaku.OBJEKTDATADoAdresaDat();
                AdresaDatKompresibility_Z.OBJEKTDATADoAdresaDat();
            }

            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaDatTeploty.TypCisloDoOBJEKTDATA();
                AdresaDatTlaku.TypCisloDoOBJEKTDATA();
                AdresaDatKompresibility_Z.TypCisloDoOBJEKTDATA();
            }
            /// <summary>
            /// Offers the old/new pair to all three references, and each Replace call decides for
            /// itself whether it matches. References that do not point at TypCisloObjekt are handed
            /// the pair all the same.
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaDatTeploty.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaDatTlaku.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaDatKompresibility_Z.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            /// <summary>
            /// Sets each reference's Meno to its field name before returning it, so callers can
            /// label the entries. The list puts pressure first, then temperature, which is not the
            /// order used on the wire, so a list index does not give a stream position.
            /// </summary>
            public override System.Collections.Generic.List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaDatTlaku.Meno = "AdresaDatTlaku";
                AdresaDatTeploty.Meno = "AdresaDatTeploty";
                AdresaDatKompresibility_Z.Meno = "AdresaDatKompresibility_Z";
                return new System.Collections.Generic.List<ADRESATYPCISLO>() { AdresaDatTlaku, AdresaDatTeploty, AdresaDatKompresibility_Z };
            }
            /// <summary>
            /// Reads a 4-byte single from the stream and widens it to double. The reader must be
            /// positioned at a value of that width.
            /// </summary>
            public override double GetValueFull(System.IO.BinaryReader reader) { return reader.ReadSingle(); }
            /// <summary>
            /// Mirrors Serialize field for field. Returns memStream.Position, the offset just past
            /// this record, which the caller can use to find where the next record starts.
            /// </summary>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(memStream);
                // Align runs first so that OznaceniRaw has its fixed length before the ReadBytes
                // below uses that length as its count.
                Align();
                base.Deserialize(memStream);
                AdresaDatTeploty.Deserialize(memStream);
                AdresaDatTlaku.Deserialize(memStream);
                NahradniTlak = reader.ReadSingle();
                NahradniTeplota = reader.ReadSingle();
                NahradniKompresibilita = reader.ReadSingle();
                AdresaDatKompresibility_Z.Deserialize(memStream);
                ZpusobVypoctu = reader.ReadByte();
                // If the stream ends early, ReadBytes returns a shorter array and does not throw,
                // so OznaceniRaw can shrink. ReadSingle and ReadByte above would throw
                // EndOfStreamException in the same situation.
                OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
                return memStream.Position;
            }

            /// <summary>
            /// The write order must match Deserialize exactly: base fields, temperature reference,
            /// pressure reference, the three substitute floats, compressibility reference,
            /// ZpusobVypoctu, then OznaceniRaw. OznaceniRaw is written as raw bytes with no length
            /// prefix.
            /// </summary>
            public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                AdresaDatTeploty.Serialize(memStream);
                AdresaDatTlaku.Serialize(memStream);
                writer.Write(NahradniTlak);
                writer.Write(NahradniTeplota);
                writer.Write(NahradniKompresibilita);
                AdresaDatKompresibility_Z.Serialize(memStream);
                writer.Write(ZpusobVypoctu);
                writer.Write(OznaceniRaw);
                ZapisDelku(memStream, 0);
                return memStream;
            }//Serialize

        }
        /// <summary>
        /// A record with one address reference, AdresaDatPrepoctu, and one flag bit. Apart from the
        /// base fields, the only values it writes are that reference and OznaceniRaw.
        /// </summary>
        public class KOMPRESDATA : PARAM.VELICINADESETINYDATA
		{
            public PARAM.ADRESATYPCISLO AdresaDatPrepoctu;
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 43;

            public KOMPRESDATA()
            {
            }

            /// <summary>
            /// As in KOEFPREPDATA, the reference is re-linked to this instance only after the base
            /// constructor has consumed its part of the stream.
            /// </summary>
            public KOMPRESDATA(System.IO.MemoryStream memStream, PARAM.OBJEKTDATA parent, PARAM.TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
                AdresaDatPrepoctu.RebuildParent(this);
            }

            /// <summary>
            /// Uses mask 32 of BitControl, which belongs to the base type. This class's own
            /// Serialize and Deserialize never read or write BitControl directly.
            /// </summary>
            public bool Bit_SupeKompres
            {
                get
                {
                    return EntityFabric.GetBool(BitControl, 32);
                }
                set
                {
                    BitControl = EntityFabric.SetBool(BitControl, 32, value);
                }
            }

            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaDatPrepoctu.AdresaDatDoOBJEKTDATA();
            }

            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaDatPrepoctu.OBJEKTDATADoAdresaDat();
            }

            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaDatPrepoctu.TypCisloDoOBJEKTDATA();
            }
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaDatPrepoctu.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            /// <summary>
            /// Sets Meno before returning, so the single entry carries its field name.
            /// </summary>
            public override System.Collections.Generic.List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaDatPrepoctu.Meno = "AdresaDatPrepoctu";
                return new System.Collections.Generic.List<ADRESATYPCISLO>() { AdresaDatPrepoctu };
            }
            public override double GetValueFull(System.IO.BinaryReader reader) { return reader.ReadSingle(); }
            /// <summary>
            /// Reads the base fields, then the reference, then OznaceniRaw at the length fixed by
            /// Align. This is the same order Serialize writes.
            /// </summary>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                AdresaDatPrepoctu.Deserialize(memStream);
                OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
                return memStream.Position;
            }

            /// <summary>
            /// The write order matches Deserialize: base fields, AdresaDatPrepoctu, then
            /// OznaceniRaw as raw bytes.
            /// </summary>
            public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                AdresaDatPrepoctu.Serialize(memStream);
                writer.Write(OznaceniRaw);
                ZapisDelku(memStream, 0);
                return memStream;
            }//Serialize

        }
        /// <summary>
        /// A record built around five address references, one for a value and four for bits, plus a
        /// 16-bit DobaNecinnosti. All five references are handled together, in declaration order,
        /// in every link and stream method.
        /// </summary>
        public class KONTROLAVSTUPUDATA : PARAM.OBJEKTCISLODATA
		{
            public PARAM.ADRESATYPCISLO AdresaDatVeliciny;
            public PARAM.ADRESATYPCISLO AdresaBituAlarm;
            public PARAM.ADRESATYPCISLO AdresaBituStav;
            public PARAM.ADRESATYPCISLO AdresaBituSmycky;
            public PARAM.ADRESATYPCISLO AdresaBituZpozdeneSmycky;
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 33;

            public KONTROLAVSTUPUDATA()
            {
            }

            /// <summary>
            /// All five references are given this instance as their parent after the base
            /// constructor has run.
            /// </summary>
            public KONTROLAVSTUPUDATA(System.IO.MemoryStream memStream, PARAM.OBJEKTDATA parent, PARAM.TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
                AdresaDatVeliciny.RebuildParent(this);
                AdresaBituAlarm.RebuildParent(this);
                AdresaBituStav.RebuildParent(this);
                AdresaBituSmycky.RebuildParent(this);
                AdresaBituZpozdeneSmycky.RebuildParent(this);
            }
            /// <summary>
            /// Written with BinaryWriter, so it takes 2 bytes, low byte first. For example, 300 is
            /// stored as 0x2C 0x01.
            /// </summary>
            public ushort DobaNecinnosti { get; set; }

            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaDatVeliciny.AdresaDatDoOBJEKTDATA();
                AdresaBituAlarm.AdresaDatDoOBJEKTDATA();
                AdresaBituStav.AdresaDatDoOBJEKTDATA();
                AdresaBituSmycky.AdresaDatDoOBJEKTDATA();
                AdresaBituZpozdeneSmycky.AdresaDatDoOBJEKTDATA();
            }

            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaDatVeliciny.OBJEKTDATADoAdresaDat();
                AdresaBituAlarm.OBJEKTDATADoAdresaDat();
                AdresaBituStav.OBJEKTDATADoAdresaDat();
                AdresaBituSmycky.OBJEKTDATADoAdresaDat();
                AdresaBituZpozdeneSmycky.OBJEKTDATADoAdresaDat();
            }

            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaDatVeliciny.TypCisloDoOBJEKTDATA();
                AdresaBituAlarm.TypCisloDoOBJEKTDATA();
                AdresaBituStav.TypCisloDoOBJEKTDATA();
                AdresaBituSmycky.TypCisloDoOBJEKTDATA();
                AdresaBituZpozdeneSmycky.TypCisloDoOBJEKTDATA();
            }
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaDatVeliciny.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaBituAlarm.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaBituStav.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaBituSmycky.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaBituZpozdeneSmycky.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            public override System.Collections.Generic.List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaDatVeliciny.Meno = "AdresaDatVeliciny";
                AdresaBituAlarm.Meno = "AdresaBituAlarm";
                AdresaBituStav.Meno = "AdresaBituStav";
                AdresaBituSmycky.Meno = "AdresaBituSmycky";
                AdresaBituZpozdeneSmycky.Meno = "AdresaBituZpozdeneSmycky";
                return new System.Collections.Generic.List<ADRESATYPCISLO>() { AdresaDatVeliciny, AdresaBituAlarm, AdresaBituStav, AdresaBituSmycky, AdresaBituZpozdeneSmycky };
            }
            /// <summary>
            /// Reads the five references in declaration order, then DobaNecinnosti and OznaceniRaw.
            /// Serialize must keep the same sequence.
            /// </summary>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                AdresaDatVeliciny.Deserialize(memStream);
                AdresaBituAlarm.Deserialize(memStream);
                AdresaBituStav.Deserialize(memStream);
                AdresaBituSmycky.Deserialize(memStream);
                AdresaBituZpozdeneSmycky.Deserialize(memStream);
                DobaNecinnosti = reader.ReadUInt16();
                OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
                return memStream.Position;
            }

            /// <summary>
            /// Writes the base fields, the five references, the 2-byte DobaNecinnosti, then the raw
            /// OznaceniRaw bytes. This mirrors Deserialize.
            /// </summary>
            public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                AdresaDatVeliciny.Serialize(memStream);
                AdresaBituAlarm.Serialize(memStream);
                AdresaBituStav.Serialize(memStream);
                AdresaBituSmycky.Serialize(memStream);
                AdresaBituZpozdeneSmycky.Serialize(memStream);
                writer.Write(DobaNecinnosti);
                writer.Write(OznaceniRaw);
                ZapisDelku(memStream, 0);
                return memStream;
            }//Serialize

        }
        /// <summary>
        /// A self-contained record for serial, modem and IP settings. Its Serialize and Deserialize
        /// handle only the fields declared here and never call the base class. Strings are held in
        /// fixed-width byte arrays sized by Align. HesloRaw and PINRaw pass through
        /// XorujUZIVATELSKE whenever they cross the stream.
        /// </summary>
        public class MASTERDATA : PARAM.OBJEKTCISLODATA
		{

            public byte RychlostRS232;
            public Enums.PROTOCOLS Protokol;
            public byte SmerovatNaPort;
            /// <summary>
            /// A flag byte. The properties below use masks 1, 2, 4, 16 and 32. Mask 8 has no
            /// property in this class.
            /// </summary>
            public byte BitControl0;
            public bool Bit_Kryptovat
            {
                get
                {
                    return EntityFabric.GetBool(BitControl0, 1);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 1, value);
                }
            }
            public bool Bit_VypinatModem
            {
                get
                {
                    return EntityFabric.GetBool(BitControl0, 2);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 2, value);
                }
            }
            public bool Bit_PoslatAlarm
            {
                get
                {
                    return EntityFabric.GetBool(BitControl0, 4);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 4, value);
                }
            }
            public bool Bit_JeGPRS
            {
                get
                {
                    return EntityFabric.GetBool(BitControl0, 16);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 16, value);
                }
            }
            public bool Bit_PosilatFaktArchiv
            {
                get
                {
                    return EntityFabric.GetBool(BitControl0, 32);
                }
                set
                {
                    BitControl0 = EntityFabric.SetBool(BitControl0, 32, value);
                }
            }

            public Enums.TYPMODEMU TypModemu;
            public PARAM.ADRESATYPCISLO AdresaVstBituOvlModemu;
            public PARAM.ADRESATYPCISLO AdresaVystBituOvlModemu;
            /// <summary>
            /// The Raw arrays are the form used on the wire. XmlIgnore keeps them out of XML, which
            /// carries the string properties instead. Heslo and PIN are excluded from XML as well.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] ModemInicializaceRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] ModemVytoceniRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] ModemZaveseniRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] SpecialInicializaceRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] IPAdresaRegistraceRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] IPAdresaAlarmRaw;

            public byte PeriodaPosilaniRegistrDiagn;
            public Enums.TYPAUTHENTIC ModAutentizace;
            public ushort SWPortRegistrace;
            public ushort SWPortAlarm;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] UzivatelskeJmenoRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] HesloRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] IPAdresaPingRaw;
            public ushort PeriodaPing;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] ModemPrikazovyRezimRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] PINRaw;
            /// <summary>
            /// The fields written by Serialize, not counting the two address references, add up to
            /// 192 bytes: 5 single bytes, 128 bytes of strings and IPs, 6 bytes of period, mode and
            /// ports, 34 bytes of name, password and ping IP, 2 bytes of PeriodaPing, and 17 bytes
            /// for the last two arrays.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 200;

            /// <summary>
            /// Allocates the one-byte name arrays and calls Align, so every Raw array exists at its
            /// fixed width. The string setters rely on that, because they write into the existing
            /// arrays. This is also the constructor XmlSerializer uses.
            /// </summary>
            public MASTERDATA()
            {
                NazevRaw = new byte[1];
                OznaceniRaw = new byte[1];
                Align();
            }

            /// <summary>
            /// The setter passes the existing array to StringToArray and never reassigns the field.
            /// Any change is therefore made in place, and the array keeps the length Align gave it,
            /// whatever the length of value. The same holds for every string property below that
            /// uses StringToArray.
            /// </summary>
            public string ModemInicializace
            {
                get
                {
                    return EntityFabric.GetString(ModemInicializaceRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, ModemInicializaceRaw);
                }
            }
            public string ModemVytoceni
            {
                get
                {
                    return EntityFabric.GetString(ModemVytoceniRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, ModemVytoceniRaw);
                }
            }
            public string ModemZaveseni
            {
                get
                {
                    return EntityFabric.GetString(ModemZaveseniRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, ModemZaveseniRaw);
                }
            }
            public string SpecialInicializace
            {
                get
                {
                    return EntityFabric.GetString(SpecialInicializaceRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, SpecialInicializaceRaw);
                }
            }

            /// <summary>
            /// Unlike the string properties, the setter replaces the whole array with whatever
            /// ParseIP returns. The next Align call brings it back to width 4 through
            /// EntityFabric.Align.
            /// </summary>
            public string IPAdresaRegistrace
            {
                get
                {
                    // IPAddress(byte[]) accepts only 4- or 16-byte arrays and throws
                    // ArgumentException otherwise. With the 4-byte width set by Align, the result
                    // is an IPv4 address in dotted form.
                    return new System.Net.IPAddress(IPAdresaRegistraceRaw).ToString();
                }
                set
                {
                    IPAdresaRegistraceRaw = PelmelioConvert.ParseIP(value);
                }
            }
            public string IPAdresaAlarm
            {
                get
                {
                    return new System.Net.IPAddress(IPAdresaAlarmRaw).ToString();
                }
                set
                {
                    IPAdresaAlarmRaw = PelmelioConvert.ParseIP(value);
                }
            }

            public string UzivatelskeJmeno
            {
                get
                {
                    return EntityFabric.GetString(UzivatelskeJmenoRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, UzivatelskeJmenoRaw);
                }
            }

            /// <summary>
            /// This string and HesloRaw both carry XmlIgnore, so XmlSerializer writes the password
            /// in neither form. The PIN below is handled the same way.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore()]
            public string Heslo
            {
                get
                {
                    return EntityFabric.GetString(HesloRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, HesloRaw);
                }
            }

            public string IPAdresaPing
            {
                get
                {
                    return new System.Net.IPAddress(IPAdresaPingRaw).ToString();
                }
                set
                {
                    IPAdresaPingRaw = PelmelioConvert.ParseIP(value);
                }
            }

            public string ModemPrikazovyRezim
            {
                get
                {
                    return EntityFabric.GetString(ModemPrikazovyRezimRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, ModemPrikazovyRezimRaw);
                }
            }

            [System.Xml.Serialization.XmlIgnore()]
            public string PIN
            {
                get
                {
                    return EntityFabric.GetString(PINRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, PINRaw);
                }
            }

            /// <summary>
            /// Maps the enum's byte value to display text through Constants.TxtPoleTypModemu, and
            /// maps text back through GetIdArray. XmlIgnore keeps XML on the TypModemu field
            /// itself. The next two properties follow the same pattern for their own tables.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore()]
            public string TypModemuStr { get => ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (byte)this.TypModemu); set => this.TypModemu = (Enums.TYPMODEMU)ResourceString.GetIdArray(value, Constants.TxtPoleTypModemu); }
            [System.Xml.Serialization.XmlIgnore()]
            public string ModAutentizaceStr { get => ResourceString.GetStringPole(Constants.TxtPoleModAutentizace, (byte)this.ModAutentizace); set => this.ModAutentizace = (Enums.TYPAUTHENTIC)ResourceString.GetIdArray(value, Constants.TxtPoleModAutentizace); }
            [System.Xml.Serialization.XmlIgnore()]
            public string PeriodaPosilaniRegistrDiagnStr { get => ResourceString.GetStringPole(Constants.TxtPolePeriodaPosilaniRegistrDiagn, PeriodaPosilaniRegistrDiagn); set => this.PeriodaPosilaniRegistrDiagn = ResourceString.GetIdArray(value, Constants.TxtPolePeriodaPosilaniRegistrDiagn); }

            /// <summary>
            /// Sets OwnerTreeStructure straight from the parent, or to null when the parent is
            /// null. The two references receive parent itself, not this instance as in the other
            /// classes' constructors.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                this.OwnerTreeStructure = parent == null ? null : parent.OwnerTreeStructure;
                AdresaVstBituOvlModemu.RebuildParent(parent);
                AdresaVystBituOvlModemu.RebuildParent(parent);
            }

            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaVstBituOvlModemu.AdresaDatDoOBJEKTDATA();
                AdresaVystBituOvlModemu.AdresaDatDoOBJEKTDATA();
            }

            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaVstBituOvlModemu.OBJEKTDATADoAdresaDat();
                AdresaVystBituOvlModemu.OBJEKTDATADoAdresaDat();
            }

            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaVstBituOvlModemu.TypCisloDoOBJEKTDATA();
                AdresaVystBituOvlModemu.TypCisloDoOBJEKTDATA();
            }
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaVstBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaVystBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            public override System.Collections.Generic.List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaVstBituOvlModemu.Meno = "AdresaVstBituOvlModemu";
                AdresaVystBituOvlModemu.Meno = "AdresaVystBituOvlModemu";
                return new System.Collections.Generic.List<ADRESATYPCISLO>() { AdresaVstBituOvlModemu, AdresaVystBituOvlModemu };
            }

            /// <summary>
            /// Includes the modem type, both endpoints with their ports, and the user name. Heslo
            /// and PIN are left out. Each IP getter it calls throws if its array is not a valid
            /// length.
            /// </summary>
            public override string ToString()
            {
                return this.TypModemuStr + ", IPAdresaRegistrace, " + this.IPAdresaRegistrace + ":" + this.SWPortRegistrace.ToString() + ", IPAdresaAlarm=" + this.IPAdresaAlarm + ":" + this.SWPortAlarm.ToString() + ", UzivatelskeJmeno=" + this.UzivatelskeJmeno;
            }

            /// <summary>
            /// Fixes the width of every Raw array, for example 32 bytes for ModemInicializaceRaw
            /// and 9 for PINRaw. Deserialize reads each array with ReadBytes(array.Length), so
            /// these widths define the wire layout, and changing one shifts every field after it.
            /// </summary>
            public void Align()
            {
                ModemInicializaceRaw = EntityFabric.Align(ModemInicializaceRaw, 32);
                ModemVytoceniRaw = EntityFabric.Align(ModemVytoceniRaw, 32);
                ModemZaveseniRaw = EntityFabric.Align(ModemZaveseniRaw, 8);
                SpecialInicializaceRaw = EntityFabric.Align(SpecialInicializaceRaw, 48);
                IPAdresaRegistraceRaw = EntityFabric.Align(IPAdresaRegistraceRaw, 4);
                IPAdresaAlarmRaw = EntityFabric.Align(IPAdresaAlarmRaw, 4);
                UzivatelskeJmenoRaw = EntityFabric.Align(UzivatelskeJmenoRaw, 17);
                HesloRaw = EntityFabric.Align(HesloRaw, 13);
                IPAdresaPingRaw = EntityFabric.Align(IPAdresaPingRaw, 4);
                ModemPrikazovyRezimRaw = EntityFabric.Align(ModemPrikazovyRezimRaw, 8);
                PINRaw = EntityFabric.Align(PINRaw, 9);
            }//Align

            /// <summary>
            /// Unlike the other records, this reads no base fields. Each byte at the start of the
            /// record goes into one field, in the order Serialize writes them.
            /// </summary>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(memStream);
                // Records the offset where this record begins before anything is read, and stamps
                // the time of the load.
                StartPosition = memStream.Position;
                TimeStamp = System.DateTime.Now;
                // Align must come before the reads, so each ReadBytes uses the fixed width and not
                // the length of whatever array was there before.
                Align();
                // Typ is set on every load and is not read from the stream.
                Typ = Enums.TYP.MODEM;
                RychlostRS232 = reader.ReadByte();
                Protokol = (Enums.PROTOCOLS)reader.ReadByte();
                SmerovatNaPort = reader.ReadByte();
                BitControl0 = reader.ReadByte();
                TypModemu = (Enums.TYPMODEMU)reader.ReadByte();
                AdresaVstBituOvlModemu.Deserialize(memStream);
                AdresaVystBituOvlModemu.Deserialize(memStream);
                ModemInicializaceRaw = reader.ReadBytes(ModemInicializaceRaw.Length);
                ModemVytoceniRaw = reader.ReadBytes(ModemVytoceniRaw.Length);
                ModemZaveseniRaw = reader.ReadBytes(ModemZaveseniRaw.Length);
                SpecialInicializaceRaw = reader.ReadBytes(SpecialInicializaceRaw.Length);
                IPAdresaRegistraceRaw = reader.ReadBytes(IPAdresaRegistraceRaw.Length);
                IPAdresaAlarmRaw = reader.ReadBytes(IPAdresaAlarmRaw.Length);
                PeriodaPosilaniRegistrDiagn = reader.ReadByte();
                ModAutentizace = (Enums.TYPAUTHENTIC)reader.ReadByte();
                SWPortRegistrace = reader.ReadUInt16();
                SWPortAlarm = reader.ReadUInt16();
                UzivatelskeJmenoRaw = reader.ReadBytes(UzivatelskeJmenoRaw.Length);
                HesloRaw = reader.ReadBytes(HesloRaw.Length);
                IPAdresaPingRaw = reader.ReadBytes(IPAdresaPingRaw.Length);
                PeriodaPing = reader.ReadUInt16();
                ModemPrikazovyRezimRaw = reader.ReadBytes(ModemPrikazovyRezimRaw.Length);
                PINRaw = reader.ReadBytes(PINRaw.Length);
                // Applied once after reading, so after loading, HesloRaw and PINRaw hold the
                // transformed bytes and not the bytes that were on the stream.
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                XorujUZIVATELSKE(PINRaw, PINRaw.Length);
                return memStream.Position;
            }

            /// <summary>
            /// Uses the same field order and widths as Deserialize and, like it, calls no base
            /// method. StartPosition and TimeStamp are updated on every write.
            /// </summary>
            public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = System.DateTime.Now;
                // Align runs before the transform, so XorujUZIVATELSKE is given arrays at their
                // wire widths of 13 and 9 bytes.
                Align();
                // HesloRaw and PINRaw are transformed in place before writing. The same call is
                // repeated after the writes, so the arrays pass through the transform twice on
                // every Serialize.
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                XorujUZIVATELSKE(PINRaw, PINRaw.Length);
                writer.Write(RychlostRS232);
                writer.Write((byte)Protokol);
                writer.Write(SmerovatNaPort);
                writer.Write(BitControl0);
                writer.Write((byte)TypModemu);
                AdresaVstBituOvlModemu.Serialize(memStream);
                AdresaVystBituOvlModemu.Serialize(memStream);
                writer.Write(ModemInicializaceRaw);
                writer.Write(ModemVytoceniRaw);
                writer.Write(ModemZaveseniRaw);
                writer.Write(SpecialInicializaceRaw);
                writer.Write(IPAdresaRegistraceRaw);
                writer.Write(IPAdresaAlarmRaw);
                writer.Write(PeriodaPosilaniRegistrDiagn);
                writer.Write((byte)ModAutentizace);
                writer.Write(SWPortRegistrace);
                writer.Write(SWPortAlarm);
                writer.Write(UzivatelskeJmenoRaw);
                writer.Write(HesloRaw);
                writer.Write(IPAdresaPingRaw);
                writer.Write(PeriodaPing);
                writer.Write(ModemPrikazovyRezimRaw);
                writer.Write(PINRaw);
                // The second pass comes after all the writes, so the stream receives the bytes
                // produced by the first pass.
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                XorujUZIVATELSKE(PINRaw, PINRaw.Length);
                return memStream;
            }//Serialize

        }
        public partial class MODBUSMAPADATA : PARAM.OBJEKTCISLODATA
		{

            /// <summary>
            /// Both control bytes carry XmlIgnore and never appear in XML output.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte BitControlModbus;
            [System.Xml.Serialization.XmlIgnore]
            public byte BitControlModbusTyp;
            /// <summary>
            /// An array of archive descriptors. XML output includes it, since it has no XmlIgnore.
            /// </summary>
            public PARAM.INFORMACEARCHIV[] InformaceArchiv;
            /// <summary>
            /// A new dictionary is built for each instance. It maps each listed archive kind, cast
            /// to int, to a number: two kinds map to -1 and the rest to 0 through 6. For example,
            /// LogbookInformace gives 5. A kind that is not listed has no key, so the indexer
            /// throws KeyNotFoundException, while TryGetValue returns false. XmlIgnore keeps
            /// XmlSerializer away from the dictionary, since it does not handle Dictionary types.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public System.Collections.Generic.Dictionary<int, int> InformaceArchivPoradi = new System.Collections.Generic.Dictionary<int, int>()
                                                                                            {
                                                                                                { (int)Enums.ARCHIV.MesicniArchivDen, -1 },
                                                                                                { (int)Enums.ARCHIV.MesicniArchivTlak, 0 },
                                                                                                { (int)Enums.ARCHIV.MesicniArchivTeplota, 1 },
                                                                                                { (int)Enums.ARCHIV.MesicniArchivPretlak, 2 },
                                                                                                { (int)Enums.ARCHIV.MesicniArchivKompreszib, 3 },
                                                                                                { (int)Enums.ARCHIV.UDALOSTI, -1 },
                                                                                                { (int)Enums.ARCHIV.StavoveInformace, 4 },
                                                                                                { (int)Enums.ARCHIV.LogbookInformace, 5 },
                                                                                                { (int)Enums.ARCHIV.PELMELIO_OCMD_SIM, 6 },
                                                                                            };
            /// <summary>
            /// Like the other records, Delka is hidden from XML and can be set only from inside the
            /// assembly.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 52;

            public MODBUSMAPADATA()
            {
            }

            /// <summary>
            /// Everything read from the stream here goes through the base constructor. The body
            /// adds nothing, and this type declares no address references to re-link.
            /// </summary>
            public MODBUSMAPADATA(System.IO.MemoryStream memStream, PARAM.OBJEKTDATA parent, PARAM.TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            }
        }
    }
}
