/*
 * Holds a Modbus register map as a list of map elements plus archive headers, and converts it to
 * and from a binary stream and to a sorted list of occupied address ranges. The structure type
 * (Typ) and the map-type nibble (Bit_TypMapa) together give TypStruktury, which Align uses to size
 * InformaceArchiv before the map is serialized, deserialized or laid out. MapaOccupied places
 * every element, repeats archive records for each archive header, then sorts the result and
 * inserts gap and overlap entries, which MapaGap and MapaOverlap filter out. The modem settings
 * record defined below exposes its raw byte arrays as string and IP properties and packs its
 * options into flag bits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        #region MODBUSMAPADATA
        public partial class MODBUSMAPADATA : OBJEKTCISLODATA
        {
            /// <summary>
            /// Elements of the map; PocetPrvkuMapy is derived from its count, and the stream stores
            /// that count before the elements themselves.
            /// </summary>
            public List<PRVEKMAPY> MapaHodnot { get; set; }
            /// <summary>
            /// Written and read as the last field of the stream, after OznaceniRaw.
            /// </summary>
            public ushort ID { get; set; }

            #region param gets
            /// <summary>zapisujeme datovy archiv v modbus mape true/false</summary>
            public bool Bit_DatovyArchiv
            {
                // Mask 1 is bit 0, the same bit MapaOccupied tests as 1 << index for archive
                // header 0, so this flag picks how that archive's records are repeated.
                get { return EntityFabric.GetBool(BitControlModbus, 1); }
                set { BitControlModbus = EntityFabric.SetBool(BitControlModbus, 1, value); }
            }
            /// <summary>zapisujeme binarni archiv v modbus mape true/false</summary>
            public bool Bit_BinarniArchiv
            {
                // Mask 2 is bit 1, tested by MapaOccupied for archive header 1.
                get { return EntityFabric.GetBool(BitControlModbus, 2); }
                set { BitControlModbus = EntityFabric.SetBool(BitControlModbus, 2, value); }
            }
            /// <summary>zapisujeme denni archiv v modbus mape true/false</summary>
            public bool Bit_DenniArchiv
            {
                // Mask 4 is bit 2, tested by MapaOccupied for archive header 2.
                get { return EntityFabric.GetBool(BitControlModbus, 4); }
                set { BitControlModbus = EntityFabric.SetBool(BitControlModbus, 4, value); }
            }
            /// <summary>zapisujeme mesicni archiv v modbus mape true/false</summary>
            public bool Bit_MesicniArchiv
            {
                // Mask 8 is bit 3, tested by MapaOccupied for archive header 3.
                get { return EntityFabric.GetBool(BitControlModbus, 8); }
                set { BitControlModbus = EntityFabric.SetBool(BitControlModbus, 8, value); }
            }
            /// <summary>zapisujeme archiv statusu v modbus mape true/false</summary>
            public bool Bit_StatusArchiv
            {
                // Only E3 structures carry this flag; for any other Typ the getter returns false
                // and the setter does nothing, so bit 16 of BitControlModbus stays untouched.
                get { return Typ == Enums.TYP.MODBUSMAPA_E3 && EntityFabric.GetBool(BitControlModbus, 16); }
                set { if (Typ == Enums.TYP.MODBUSMAPA_E3) BitControlModbus = EntityFabric.SetBool(BitControlModbus, 16, value); }
            }
            /// <summary>Typ mapy MapaHodnot: Enums.TypMapa.NOVAMAPADEFAULT novy typ modbus mapy, Enums.TypMapa.STARAMAPA stary typ modbus mapy </summary>
            public Enums.TypMapa Bit_TypMapa
            {
                // For E3 the map type sits under mask 0xF0 in the separate byte
                // BitControlModbusTyp, because that mask covers bit 16, which E3 uses for the
                // status archive; other types keep it under mask 0xF0 of BitControlModbus next to
                // the four archive flags.
                get { return (Enums.TypMapa)(Typ == Enums.TYP.MODBUSMAPA_E3 ? EntityFabric.GetBit(BitControlModbusTyp, 0xF0) : EntityFabric.GetBit(BitControlModbus, 0xF0)); }
                // Typ must already be final when this is set, since the value is stored in a
                // different byte for E3 than for other types.
                set { if (Typ == Enums.TYP.MODBUSMAPA_E3) BitControlModbusTyp = (byte)EntityFabric.SetBit(BitControlModbusTyp, 0xF0, (byte)value); else BitControlModbus = (byte)EntityFabric.SetBit(BitControlModbus, 0xF0, (byte)value); }
            }
            /// <summary>Metoda vraci, ktery typ modbusove mapy se pouzil v predchozim ukladani modem_datadef.
            /// Zjistuje se na zaklade typu struktury (Typ = Enums.TYP.MODBUSMAPA, Typ = Enums.TYP.MODBUSMAPA_E3)
            /// a typu mapy (Bit_TypMapa = Enums.TypMapa.NOVAMAPADEFAULT, Bit_TypMapa = Enums.TypMapa.STARAMAPA)
            /// </summary>
            public Enums.TYP_MODBUSMAPY TypStruktury
            {
                get
                {
                    // An unknown structure type is treated as the new layout, so Align gives it
                    // six archive headers.
                    if (Typ == Enums.TYP.NEZNAMY) return Enums.TYP_MODBUSMAPY.NOVA; // ladeni zpracovani MODBUSMAPADATA
                    if (Typ == Enums.TYP.MODBUSMAPA)
                    {
                        // A MODBUSMAPA structure flagged STARAMAPA maps to MOCSTARA, and any
                        // other map type maps to STARA. Every other structure type (E3 and the
                        // rest) is NOVA. This result decides how many archive headers Align keeps
                        // and whether they are in the stream.
                        if (Bit_TypMapa == Enums.TypMapa.STARAMAPA) return Enums.TYP_MODBUSMAPY.MOCSTARA;
                        else return Enums.TYP_MODBUSMAPY.STARA;
                    }
                    return Enums.TYP_MODBUSMAPY.NOVA;
                }
            }
            /// <summary>Přidá archivy O2 v počtu PocetZaznamu v modbus mapě </summary>
            /// <param name="mapa"></param>
            /// <param name="Bit_Mod"></param>
            /// <param name="PocetZaznamu"></param>
            public void AppendArchivniVeliciny(List<MapaInMemory> mapa, byte Bit_Mod, ushort PocetZaznamu)
            {
                // ToList takes a snapshot of the matching elements, so the copies added inside the
                // loop are not enumerated again and the list can be changed while iterating.
                foreach (MapaInMemory t in mapa.Where(t => t.Prvek.Bit_Mod == Bit_Mod).ToList())
                {
                    // Each element is repeated in place, one copy per extra record, stepping by
                    // its own length: an element at 200 with Delka 2 and PocetZaznamu 3 gets
                    // copies at 202 and 204. A PocetZaznamu of 0 or 1 adds nothing.
                    for (ushort i = 1; i < PocetZaznamu; i++)
                    {
                        MapaInMemory mapaInMemoryToCopy = (MapaInMemory)t.Clone();
                        // Adresa and the element's ModbusAdresa are both shifted so the copy stays
                        // consistent for later comparisons.
                        mapaInMemoryToCopy.Adresa += (uint)(i * t.Delka);
                        mapaInMemoryToCopy.Prvek.ModbusAdresa += (ushort)(i * t.Delka);
                        mapa.Add(mapaInMemoryToCopy);
                    }
                }
            }
			/// <summary>Přidá archivy T2 v počtu PocetZaznamu v modbus mapě </summary>
            /// <param name="mapa"></param>
            /// <param name="Bit_Mod"></param>
            /// <param name="PocetZaznamu"></param>
            /// <param name="PrirustekAdresy"></param>
            public void AppendArchivniStruktury(List<MapaInMemory> mapa, byte Bit_Mod, ushort PocetZaznamu, ushort PrirustekAdresy)
            {
                // Unlike AppendArchivniVeliciny, the whole record made of all matching elements is
                // repeated as one block, stepping by PrirustekAdresy.
                List<MapaInMemory> mapaInMemoryListCopy = mapa.Where(t => t.Prvek.Bit_Mod == Bit_Mod).ToList();
                // With no elements for this archive there is nothing to repeat.
                if (mapaInMemoryListCopy.Count <= 0) return;
                // Example: elements at 300 (length 2) and 302 (length 4) with PrirustekAdresy 6
                // and PocetZaznamu 3 gain copies at 306 and 308, then at 312 and 314.
                for (ushort z = 1; z < PocetZaznamu; z++)
                {
                    foreach (MapaInMemory t in mapaInMemoryListCopy)
                    {
                        MapaInMemory mapaInMemoryToCopy = (MapaInMemory)t.Clone();
                        mapaInMemoryToCopy.Adresa += (uint)(z * PrirustekAdresy);
                        mapaInMemoryToCopy.Prvek.ModbusAdresa += (ushort)(z * PrirustekAdresy);
                        mapa.Add(mapaInMemoryToCopy);
                    }
                }
            }

            /// <summary>Vrátí list nedokončených prvků modbusmapy (tzn. datový typ se v Constants.DelkaTypu nenachází na konci enumerate typu)</summary>
            /// <returns>List<PRVKY></returns>
            public List<PRVEKMAPY> MapaIncomplete()
            {
                // An element counts as incomplete when its Modbus data type has no entry in
                // DelkaTypuModbus or the entry gives length 0, meaning its size in the map is
                // unknown.
                return MapaHodnot.Where(t=> !Constants.DelkaTypuModbus.ContainsKey(t.ModbusDatovyTyp) || Constants.DelkaTypuModbus[t.ModbusDatovyTyp] == 0).ToList();
            }
            /// <summary>Vrací zaplněné adresy modbusmapy (dohromady s archivními prvky)</summary>
            /// <returns>List<MapaInMemory></returns>
            public List<MapaInMemory> MapaOccupied()
            {
                // Holds the placed elements and archive copies; the returned list is built
                // separately, with gap and overlap entries inserted between them.
                List<MapaInMemory> mapaOccupied = new List<MapaInMemory>();
                var allocationVectorSorted = new List<MapaInMemory>();
                // Align must run first so InformaceArchiv has the right length with no null
                // entries, and RebuildInformaceArchiv then recomputes each archive's start and
                // record step from the current elements.
                Align();
                RebuildInformaceArchiv();
                foreach (PRVEKMAPY mParamsPom1 in MapaHodnot)
                {
                    ushort baseOffset = 0;
                    // Elements whose Bit_Mod is 5 keep their raw address; all others are shifted
                    // by 0x9C41, so an element at ModbusAdresa 10 with Bit_Mod 1 is placed at
                    // 0x9C4B.
                    if (mParamsPom1.Bit_Mod != 5) baseOffset = 0x9C41;
                    // The length depends on Bit_TypMapa, so the same element can take a different
                    // number of registers in old and new map types.
                    mapaOccupied.Add(new MapaInMemory() { Adresa = (uint)mParamsPom1.ModbusAdresa + baseOffset, Delka = (ushort)mParamsPom1.ModbusDelka(Bit_TypMapa), Prvek = mParamsPom1 });
                }
                // Each pair gives a Bit_Mod value (Key) and an archive header index (Value); the
                // flag bit at that index decides whether records repeat element by element or as
                // whole blocks.
                foreach (KeyValuePair<int, int> informaceArchivPoradiParam in InformaceArchivPoradi)
                {
                    // Indexes past the end of InformaceArchiv, for example when Align kept only
                    // one or four headers, are skipped instead of throwing.
                    if (InformaceArchiv.ElementAtOrDefault(informaceArchivPoradiParam.Value) == null) continue;
                    if ((BitControlModbus & (1 << informaceArchivPoradiParam.Value)) != 0)
                        AppendArchivniVeliciny(mapaOccupied, (byte)informaceArchivPoradiParam.Key, InformaceArchiv[informaceArchivPoradiParam.Value].PocetZaznamu);
                    else AppendArchivniStruktury(mapaOccupied, (byte)informaceArchivPoradiParam.Key, InformaceArchiv[informaceArchivPoradiParam.Value].PocetZaznamu, InformaceArchiv[informaceArchivPoradiParam.Value].PrirustekAdresy);
                }
                // The gap and overlap checks below compare only neighbours, so they depend on the
                // order this comparer gives.
                mapaOccupied.Sort(new SortPRVEKMAPY());
                // Walks neighbouring pairs; with an empty list the bound is -1 and the loop does
                // not run, and the last element is added after the loop.
                for (int i = 0; i < mapaOccupied.Count - 1; i++)
                {
                    allocationVectorSorted.Add(mapaOccupied[i]);
                    // A gap entry has no Prvek and covers the registers between the end of one
                    // element and the start of the next: an element at 100 with length 2 followed
                    // by one at 104 gives a gap at 102 with Delka 2.
                    if (mapaOccupied[i].Adresa + mapaOccupied[i].Delka < mapaOccupied[i + 1].Adresa)
                        allocationVectorSorted.Add(new MapaInMemory { Adresa = mapaOccupied[i].Adresa + mapaOccupied[i].Delka, Delka = (ushort)(mapaOccupied[i + 1].Adresa - (mapaOccupied[i].Adresa + mapaOccupied[i].Delka)) });
                    // Bit elements are compared by bit position, address times 16 plus bit order,
                    // so two bits in the same register overlap only when the first one's position
                    // is not below the next one's.
                    if (mapaOccupied[i].Prvek.Bit_Mod == 5 || mapaOccupied[i].Prvek.ModbusDatovyTyp == Enums.TYPMODBUS.BIT)
                    {
                        // An overlap entry carries both elements in Prvek and Prvek2, which is
                        // what MapaOverlap filters on.
                        if (mapaOccupied[i].Adresa * 16 + mapaOccupied[i].Prvek.PoradiBitu >= mapaOccupied[i + 1].Adresa * 16 + mapaOccupied[i + 1].Prvek.PoradiBitu)
                            allocationVectorSorted.Add(new MapaInMemory { Adresa = mapaOccupied[i].Adresa, Delka = (ushort)(mapaOccupied[i].Adresa + mapaOccupied[i].Delka - mapaOccupied[i + 1].Adresa), Prvek = mapaOccupied[i].Prvek, Prvek2 = mapaOccupied[i + 1].Prvek });
                    }
                    else
                    {
                        // Register elements overlap when the first ends past the next one's start:
                        // an element at 100 with length 4 followed by one at 102 gives an overlap
                        // at 100 with Delka 2.
                        if (mapaOccupied[i].Adresa + mapaOccupied[i].Delka > mapaOccupied[i + 1].Adresa)
                            allocationVectorSorted.Add(new MapaInMemory { Adresa = mapaOccupied[i].Adresa, Delka = (ushort)(mapaOccupied[i].Adresa + mapaOccupied[i].Delka - mapaOccupied[i + 1].Adresa), Prvek = mapaOccupied[i].Prvek, Prvek2 = mapaOccupied[i + 1].Prvek });
                    }
                }
                // The loop stops one short of the end, so the last element is added here; the
                // check keeps an empty map from throwing.
                if (mapaOccupied.Count > 0)
                    allocationVectorSorted.Add(mapaOccupied[mapaOccupied.Count - 1]);
                return allocationVectorSorted;
            }
            /// <summary>
            /// Vrátí modbus mapu s prvky, které se překrývají, tj. kontroly:
            /// očíslování modbusmap + výpočet adresy od která začne další elementů, na základě předešlého elementu + délky elementu
            /// </summary>
            /// <returns></returns>
            public List<MapaInMemory> MapaOverlap()
            {
                // Only overlap entries have both Prvek and Prvek2 set; each call rebuilds the
                // whole layout through MapaOccupied, which also realigns and rebuilds the archive
                // headers.
                return MapaOccupied().Where(mapa => mapa.Prvek != null && mapa.Prvek2 != null).ToList();
            }
            /// <summary>Vrací záznamy v modbus mapě, které jsou v rozporu modbusmap + délka zaznamu. </summary>
            /// <returns>List<MapaInMemory></returns>
            public List<MapaInMemory> MapaGap()
            {
                // Only gap entries have neither element set; placed elements always carry Prvek.
                return MapaOccupied().Where(mapa => mapa.Prvek == null && mapa.Prvek2 == null).ToList();
            }
            /// <summary>Metoda upraví moc starou modbus mapu (z konstanty Constants.ModbusMapaMocStara) na starou modbus mapu. Odstraní se starý index a promezí mezi o2 a t2 archivy</summary>
            public void MocStarouModbusMapuNaStarou()
            {
                // Keeps element types 0 to 4 that have Bit_Mod 0 and Bit_Velicina 0; every other
                // element, archive elements included, is dropped.
                List<PRVEKMAPY> PRVKYMMS = new List<PRVEKMAPY>();
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    byte Bit_TypPrvk = MapaHodnot[i].Bit_TypPrvku;
                    if ((Bit_TypPrvk == 0 || Bit_TypPrvk == 1 || Bit_TypPrvk == 2 || Bit_TypPrvk == 3 || Bit_TypPrvk == 4) && MapaHodnot[i].Bit_Mod == 0 && MapaHodnot[i].Bit_Velicina == 0)
                        PRVKYMMS.Add(MapaHodnot[i]);
                }
                // Setting every record count to zero means MapaOccupied adds no archive copies
                // until counts are set again.
                for (int j = 0; j < InformaceArchiv.Length; j++)
                    InformaceArchiv[j].PocetZaznamu = 0;
                // With Typ left as it is, a MODBUSMAPA structure whose map type is no longer
                // STARAMAPA reports STARA, so the next Align keeps four archive headers and
                // serialization writes them.
                Bit_TypMapa = Enums.TypMapa.NOVAMAPADEFAULT;
                MapaHodnot = PRVKYMMS;
            }
            /// <summary>Metoda upraví starou modbus mapu na moc starou modbus mapu (z konstanty Constants.ModbusMapaMocStara). Sloupek index a promezí mezi o2 a t2 archivy</summary>
            public void StarouModbusMapuNaMocStarou()
            {
                // Keeps only element types 0 to 3, with no filter on Bit_Mod, and builds a new
                // list instead of editing MapaHodnot in place.
                List<PRVEKMAPY> PRVKYMM = new List<PRVEKMAPY>();
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    byte Bit_TypPrvk = MapaHodnot[i].Bit_TypPrvku;
                    if (Bit_TypPrvk == 0 || Bit_TypPrvk == 1 || Bit_TypPrvk == 2 || Bit_TypPrvk == 3)
                    {
                        PRVKYMM.Add(MapaHodnot[i]);
                    }
                }
                // Typ is changed before Bit_TypMapa is set, so the setter stores the map type in
                // BitControlModbus rather than in the E3-only byte.
                if (Typ == Enums.TYP.MODBUSMAPA_E3)
                    Typ = Enums.TYP.MODBUSMAPA;
                // MODBUSMAPA with STARAMAPA gives TypStruktury MOCSTARA, so Align cuts
                // InformaceArchiv to one entry and the stream holds no archive headers.
                Bit_TypMapa = Enums.TypMapa.STARAMAPA;
                MapaHodnot = PRVKYMM;
            }
            /// <summary>
            /// Expects Align to have run, since it writes into each InformaceArchiv entry without a
            /// null check.
            /// </summary>
            public void RebuildInformaceArchiv()
            {
                for (byte i = 0; i < InformaceArchiv.Length; i++)
                {
                    // Header index 0 to 3 matches Bit_Mod 1 to 4, and indexes 4 and 5 match
                    // Bit_Mod 6 and 7, so Bit_Mod 5 never has an archive header.
                    int ArchivId = i >= 4 ? i + 2 : i + 1;
                    var poleArchivPrvek = MapaHodnot.Where(t => t.Bit_Mod == ArchivId).ToList();
                    // An archive with no elements is marked with start 0xFFFF and a record step of
                    // 0.
                    InformaceArchiv[i].AdresaPocatku = 0xFFFF;
                    InformaceArchiv[i].PrirustekAdresy = 0;
                    if (poleArchivPrvek.Count > 0)
                    {
                        ushort minAdresa = poleArchivPrvek.Min(t => t.ModbusAdresa);
                        ushort maxAdresa = poleArchivPrvek.Max(t => t.ModbusAdresa);
                        // Find takes the first element at the highest address, and its length
                        // closes the record.
                        byte delka = poleArchivPrvek.Find(t => t.ModbusAdresa == maxAdresa).ModbusDelka(Bit_TypMapa);
                        InformaceArchiv[i].AdresaPocatku = minAdresa;
                        // The record step is the span from the lowest start to the end of the
                        // highest element: elements at 300 and 302, the latter of length 4, give
                        // 6.
                        InformaceArchiv[i].PrirustekAdresy = (ushort)(maxAdresa + delka - minAdresa);
                    }
                }
            }
            #endregion //pom metody

            #region Prirazovaci metody

            public override void AdresaDatDoOBJEKTDATA()
            {
                // Each of the methods below forwards to every non-null map element.
                for (int i = 0; i < MapaHodnot.Count; i++)
                    MapaHodnot[i]?.AdresaDatDoOBJEKTDATA();
            }

            public override void OBJEKTDATADoAdresaDat()
            {
                for (int i = 0; i < MapaHodnot.Count; i++)
                    MapaHodnot[i]?.OBJEKTDATADoAdresaDat();
            }
            public override void TypCisloDoOBJEKTDATA()
            {
                for (int i = 0; i < MapaHodnot.Count; i++)
                    MapaHodnot[i]?.IdVDatabaziDoOBJEKTDATA();
            }
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                for (int i = 0; i < MapaHodnot.Count; i++)
                    MapaHodnot[i]?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
            }

            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                List<ADRESATYPCISLO> ret = new List<ADRESATYPCISLO>();
                for (int i = 0; i < MapaHodnot.Count; i++)
                    if (MapaHodnot[i] != null)
                        ret.AddRange(MapaHodnot[i].AdresaDatList());
                return ret;
            }
            /// <summary>
            /// The base object is re-parented first, and each element then gets this map as its
            /// parent.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);
                for (int i = 0; i < MapaHodnot.Count; i++)
                    MapaHodnot[i]?.RebuildParent(this);
            }
            #endregion //pirazovani adres
            #region Serializace Deserializace
            public void Align()
            {
                // The header count follows TypStruktury: 1 for MOCSTARA, 4 for STARA, 6 for NOVA;
                // Array.Resize keeps existing entries and drops or adds slots at the end.
                switch (TypStruktury)
                {
                    case Enums.TYP_MODBUSMAPY.MOCSTARA: Array.Resize(ref InformaceArchiv, 1); break;
                    case Enums.TYP_MODBUSMAPY.STARA: Array.Resize(ref InformaceArchiv, 4); break;
                    case Enums.TYP_MODBUSMAPY.NOVA: Array.Resize(ref InformaceArchiv, 6); break;
                }
                // Slots added by the resize are null and are filled here, and every entry gets its
                // archive number as index plus one.
                for (int i = 0; i < InformaceArchiv.Length; i++)
                {
                    if (InformaceArchiv[i] == null) InformaceArchiv[i] = new INFORMACEARCHIV();
                    InformaceArchiv[i].Archiv = (Enums.PRVEKMAPY_MOD)(i + 1);
                }
            }
			/// <summary> ziska data vektor ze stringu</summary>
            /// <param name="memStream">stream se kterym pracujeme</param>
            /// <returns>pozici ve streamu na kterou se mame dostat</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // Field order here must mirror Serialize exactly, because the stream has no field
                // tags.
                var memReader = new BinaryReader(memStream);
                base.Deserialize(memStream);
                BitControlModbus = memReader.ReadByte();
                // The map-type byte exists only for E3, so Typ has to be known from the base data
                // before this read.
                if (Typ == Enums.TYP.MODBUSMAPA_E3)
                    BitControlModbusTyp = memReader.ReadByte();
                // Align runs only after both control bytes are read, because TypStruktury depends
                // on the map-type nibble they contain.
                Align();

                // STARA and NOVA read one header per InformaceArchiv entry, so four or six
                // headers; MOCSTARA has none in the stream.
                switch (TypStruktury)
                {
                    case Enums.TYP_MODBUSMAPY.STARA:
                    for (int i = 0; i < InformaceArchiv.Length; i++)
                    {
                        InformaceArchiv[i].Deserialize(memStream);
                    }
                        break;
                    case Enums.TYP_MODBUSMAPY.NOVA:
                    for (int i = 0; i < InformaceArchiv.Length; i++)
                            InformaceArchiv[i].Deserialize(memStream);
                        break;
                    case Enums.TYP_MODBUSMAPY.MOCSTARA: break;
                }
                // The setter grows or trims MapaHodnot to the stored count, so the loop below has
                // an element to fill at each index.
                PocetPrvkuMapy = memReader.ReadUInt16();
                for (int i = 0; i < PocetPrvkuMapy; i++)
                    MapaHodnot[i].Deserialize(memStream);
                // Reads as many bytes as OznaceniRaw already holds, so that array must have its
                // final length before deserializing.
                OznaceniRaw = memReader.ReadBytes(OznaceniRaw.Length);
                ID = memReader.ReadUInt16();
                // Returns the position after the last field so the caller can continue from there.
                return memStream.Position;
            }
            [System.Xml.Serialization.XmlIgnore]
            public ushort PocetPrvkuMapy
            {
                // A null list counts as zero elements.
                get => (ushort)(MapaHodnot?.Count ?? 0);
                // Growing appends new PRVEKMAPY elements parented to this map, and shrinking
                // removes from the end; elements already present are left as they are.
                set
                {
                    if (MapaHodnot == null)
                        MapaHodnot = new List<PRVEKMAPY>();
                    if (value > MapaHodnot.Count)
                        while (value - MapaHodnot.Count > 0)
                            MapaHodnot.Add(new PRVEKMAPY(this));
                    if (value < MapaHodnot.Count)
                        MapaHodnot.RemoveRange(value, MapaHodnot.Count - value);
                }
            }
            /// <summary> zapise data vektor do streamu</summary>
            /// <param name="memStream">stream se kterym pracujeme</param>
            /// <returns>pozici ve streamu</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var memWriter = new BinaryWriter(memStream);
                // Align and RebuildInformaceArchiv run before writing, so the header count and
                // each header's start and step match the current elements.
                Align();
                RebuildInformaceArchiv();
                base.Serialize(memStream);
                memWriter.Write(BitControlModbus);
                // Mirrors Deserialize: the extra map-type byte is written only for E3.
                if (Typ == Enums.TYP.MODBUSMAPA_E3)
                    memWriter.Write(BitControlModbusTyp);
                // Headers are written only for STARA and NOVA, matching what Deserialize expects
                // to read.
                switch (TypStruktury)
                {
                    case Enums.TYP_MODBUSMAPY.STARA:
                        for (int i = 0; i < InformaceArchiv.Length; i++)
                            InformaceArchiv[i].Serialize(memStream);
                        break;
                    case Enums.TYP_MODBUSMAPY.NOVA:
                        for (int i = 0; i < InformaceArchiv.Length; i++)
                            InformaceArchiv[i].Serialize(memStream);
                        break;
                    case Enums.TYP_MODBUSMAPY.MOCSTARA: break;
                }
                // The count is taken from MapaHodnot and stored as a ushort before the elements.
                memWriter.Write(PocetPrvkuMapy);
                for (int i = 0; i < PocetPrvkuMapy; i++)
                    MapaHodnot[i].Serialize(memStream);
                memWriter.Write(OznaceniRaw);
                memWriter.Write(ID);
                // Called after every field has been written.
                ZapisDelku(memStream, 0);
                return memStream;
            }
            #endregion //Serializace Deserializace
        }

        #endregion //Modbus Mapa

        #region Modem
        public partial class MODEMDATA : OBJEKTCISLODATA
        {
            /// <summary>
            /// Packed option flags read and written through the Bit_ properties below.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte BitControl0;
            public byte RychlostRS232;
            public ADRESATYPCISLO AdresaVstBituOvlModemu;
            public ADRESATYPCISLO AdresaVystBituOvlModemu;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] ModemInicializaceRaw;    //32
            [System.Xml.Serialization.XmlIgnore]
            public byte[] ModemVytoceniRaw;        //33
            [System.Xml.Serialization.XmlIgnore]
            public byte[] ModemZaveseniRaw;        //34
            [System.Xml.Serialization.XmlIgnore]
            public byte[] SpecialInicializaceRaw;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] IPAdresaRegistraceRaw;     //35..38
            [System.Xml.Serialization.XmlIgnore]
            public byte[] IPAdresaAlarmRaw;          //39..42
            public uint PLMN;
            public ushort EARFCN;
            public byte band;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] CislaSMSRaw;             //43..66
            [System.Xml.Serialization.XmlIgnore]
            public byte[] UzivatelskeJmenoRaw;     //70..77
            [System.Xml.Serialization.XmlIgnore]
            public byte[] HesloRaw;                //78..85
            [System.Xml.Serialization.XmlIgnore]
            public byte[] IPAdresaPingRaw;               //94..97
            [System.Xml.Serialization.XmlIgnore]
            public byte[] ModemPrikazovyRezimRaw;  //98..113
            [System.Xml.Serialization.XmlIgnore]
            public byte[] PINRaw;                  //114..121
            [System.Xml.Serialization.XmlIgnore]
            public byte[] ModemCisloSIMRaw;        //122..145 
            /// <summary>
            /// Record length of the modem settings, starting at 346; only code inside this assembly
            /// can change it.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 346;

            #region OnOffSet
            // <SET>
            public Enums.PROTOCOLS Protokol;
            public byte SmerovatNaPort;
            //</SET >
            /// <summary>zda se jedna o modem/rs232/? Enums.TYPMODEMU</summary>
            public Enums.TYPMODEMU TypModemu { get; set; }

            /// <summary>
            /// The setter replaces the raw array with the parse result, while the getter needs a 4-
            /// or 16-byte array, since IPAddress rejects any other length and a null array.
            /// </summary>
            public string IPAdresaRegistrace
            {
                set { IPAdresaRegistraceRaw = PelmelioConvert.ParseIP(value); }
                get
                {
                    return new IPAddress(IPAdresaRegistraceRaw).ToString();
                }
            }
            public string IPAdresaAlarm
            {
                set { IPAdresaAlarmRaw = PelmelioConvert.ParseIP(value); }
                get
                {
                    return new IPAddress(IPAdresaAlarmRaw).ToString();
                }
            }

            public byte PeriodaPosilaniRegistrDiagn { get; set; }

            /// <summary>jestli je zapnuta autentizace</summary>
            public Enums.TYPAUTHENTIC ModAutentizace { get; set; }

            /// <summary>TCP port pro registraci</summary>
            public ushort SWPortRegistrace { get; set; }

            /// <summary>TCP port pro odesilani alarmu</summary>
            public ushort SWPortAlarm { get; set; }

            /// <summary>
            /// Same raw-byte handling as the other IP properties.
            /// </summary>
            public string IPAdresaPing
            {
                set { IPAdresaPingRaw = PelmelioConvert.ParseIP(value); }
                get
                {
                    return new IPAddress(IPAdresaPingRaw).ToString();
                }
            }
            /// <summary>interval pinguje modem, v sekundach</summary>
            public ushort PeriodaPing { get; set; }

            /// <summary>time out v sekundach mezi opakovanim alamu modemem (tzn. pokud se jednotka da do alarmu a modem nedostane odezvu tzn. nedostane Ack,
            /// poslana zprava se ulozi a opakuje se v  nastaveny time out )</summary>
            public ushort TimeoutOpakovaniAlarmu { get; set; }

            /// <summary>pokud se jednotka da do alarmu, poslana zprava se opakuje, kolikrat? </summary>
            public byte PocetOpakovaniAlarmu { get; set; }

            /// <summary>port pro naslouchani ovladace</summary>
            public ushort ListeningPort { get; set; }

            #endregion
            #region param gets
            /// <summary>zda se jedna o kryptovanimodem true/false</summary>
            public bool Bit_Kryptovat { get { return EntityFabric.GetBool(BitControl0, 1); } set { BitControl0 = EntityFabric.SetBool(BitControl0, 1, value); } }
            /// <summary>zda se posilaji alarmy true/false</summary>
            public bool Bit_PoslatAlarm { get { return EntityFabric.GetBool(BitControl0, 4); } set { BitControl0 = EntityFabric.SetBool(BitControl0, 4, value); } }
            /// <summary>zda se povoli odesilani SMS zprav true/false</summary>
            public bool Bit_SMSPosilat { get { return EntityFabric.GetBool(BitControl0, 8); } set { BitControl0 = EntityFabric.SetBool(BitControl0, 8, value); } }
            /// <summary>zda se se jedna o predzaplaceny modem tkz: radek 16 true/false</summary>
            public bool Bit_InterniModem { get { return EntityFabric.GetBool(BitControl0, 16); } set { BitControl0 = EntityFabric.SetBool(BitControl0, 16, value); } }
            /// <summary>zda se jedna o GPS/UMTS modem. Na bitech jsou uvedeny oba. Dulezite pri jeho programovani true/false</summary>
            public bool Bit_JeGPRS { get { return EntityFabric.GetBool(BitControl0, 16); } set { BitControl0 = EntityFabric.SetBool(BitControl0, 16, value); } }
            /// <summary>posilat v alarmovem souboru posledni faktore zaloh z CE2</summary>
            public bool Bit_PosilatFaktArchiv { get { return EntityFabric.GetBool(BitControl0, 32); } set { BitControl0 = EntityFabric.SetBool(BitControl0, 32, value); } }
            /// <summary>Pokud se registruje pres NB-IoT modem</summary>
            public bool Bit_Option_NB_IoT { get { return EntityFabric.GetBool(BitControl0, 64); } set { BitControl0 = EntityFabric.SetBool(BitControl0, 64, value); } }
            ///<summary> Power off modem, pokud se neposilaji alarmove SMS</summary>
            public bool Bit_VypinatModem { get { return EntityFabric.GetBool(BitControl0, 2); } set { BitControl0 = EntityFabric.SetBool(BitControl0, 2, value); } }
            ///<summary> telefonni cisla pro odesilani SMS</summary>
            public string CislaSMS { get { return EntityFabric.GetString(CislaSMSRaw); } set { EntityFabric.StringToArray(value, CislaSMSRaw); } }
            ///<summary> retezec inicializujici modem, ukoncit CR LF - muze se jednat i o retezec vlastnich AT prikazu </summary>
            public string ModemInicializace { get { return EntityFabric.GetString(ModemInicializaceRaw); } set { EntityFabric.StringToArray(value, ModemInicializaceRaw); } }
            ///<summary> retezec pro vytoceni datoveho spojeni </summary>
            public string ModemVytoceni { get { return EntityFabric.GetString(ModemVytoceniRaw); } set { EntityFabric.StringToArray(value, ModemVytoceniRaw); } }
            /// <summary> Retezec pro zaveseni datoveho spojeni</summary>
            public string ModemZaveseni { get { return EntityFabric.GetString(ModemZaveseniRaw); } set { EntityFabric.StringToArray(value, ModemZaveseniRaw); } }
            /// <summary> Specialni retezec, ktery se posila do modemu na konci inicializace (i po restartu modemu) (lze pouzit pro zapnuti roamingu) </summary>
            public string SpecialInicializace { get { return EntityFabric.GetString(SpecialInicializaceRaw); } set { EntityFabric.StringToArray(value, SpecialInicializaceRaw); } }

            ///<summary>  uzivatelske jmeno pro pripad autentizace modemu pri zdviznim prenosu dat </summary>
            public string UzivatelskeJmeno { get { return EntityFabric.GetString(UzivatelskeJmenoRaw); } set { EntityFabric.StringToArray(value, UzivatelskeJmenoRaw); } }
            /// <summary>  heslo pro pripad autentizace modemu pri zdviznim prenosu dat</summary>
            [System.Xml.Serialization.XmlIgnore]
            public string Heslo { get { return EntityFabric.GetString(HesloRaw); } set { EntityFabric.StringToArray(value, HesloRaw); } }

            ///<summary>modemPrikazovyRezim, pokud se jedna o specialni modem (mode epsonu)</summary>
            public string ModemPrikazovyRezim { get { return EntityFabric.GetString(ModemPrikazovyRezimRaw); } set { EntityFabric.StringToArray(value, ModemPrikazovyRezimRaw); } }
            ///<summary>cislo SIM, jestli se muze modem registrovat zpet pokud vypadne registrace v siti</summary>
            public string ModemCisloSIM { get { return EntityFabric.GetString(ModemCisloSIMRaw); } set { EntityFabric.StringToArray(value, ModemCisloSIMRaw); } }
            ///<summary>PIN SIM karty</summary>
            [System.Xml.Serialization.XmlIgnore]
            public string PIN { get { return EntityFabric.GetString(PINRaw); } set { EntityFabric.StringToArray(value, PINRaw); } }
            #endregion //metody get nastaveni
            /// <summary>
            /// Text form of TypModemu, taken from a resource text array by index; XML skips it and
            /// keeps the enum itself.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public string TypModemuStr { get { return ResourceString.GetStringPole(Constants.TxtPoleTypModemu, ((byte)TypModemu)); } set { TypModemu = (Enums.TYPMODEMU)ResourceString.GetIdArray(value, Constants.TxtPoleTypModemu); } }
            /// <summary>
            /// Text form of ModAutentizace, looked up the same way.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public string ModAutentizaceStr { get { return ResourceString.GetStringPole(Constants.TxtPoleModAutentizace, ((byte)ModAutentizace)); } set { ModAutentizace = (Enums.TYPAUTHENTIC)ResourceString.GetIdArray(value, Constants.TxtPoleModAutentizace); } }

            /// <summary>
            /// Text form of the registration and diagnostics period, taken from a resource text
            /// array by the stored byte.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public string PeriodaPosilaniRegistrDiagnStr { get { return ResourceString.GetStringPole(Constants.TxtPolePeriodaPosilaniRegistrDiagn, PeriodaPosilaniRegistrDiagn); } set { PeriodaPosilaniRegistrDiagn = ResourceString.GetIdArray(value, Constants.TxtPolePeriodaPosilaniRegistrDiagn); } }
            public MODEMDATA() { }
            /// <summary>
            /// After base construction, both control-bit addresses are re-parented to this modem
            /// record.
            /// </summary>
            public MODEMDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
                AdresaVstBituOvlModemu.RebuildParent(this);
                AdresaVystBituOvlModemu.RebuildParent(this);
            }
            #region AdresaDatInit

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
            /// <summary>
            /// Swaps the referenced object in both control-bit addresses.
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaVstBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaVystBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
            }

            /// <summary>
            /// Sets the names of both addresses before returning them, so callers can tell the
            /// input and output address apart.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaVstBituOvlModemu.Meno = "AdresaVstBituOvlModemu";
                AdresaVystBituOvlModemu.Meno = "AdresaVystBituOvlModemu";
                return new List<ADRESATYPCISLO> { AdresaVstBituOvlModemu, AdresaVystBituOvlModemu };
            }

            #endregion


            /// <summary>
            /// The getters of the IP properties run here, so a raw IP array of the wrong length
            /// makes ToString throw.
            /// </summary>
            public override string ToString()
            {
                return TypModemuStr + ", IPAdresaRegistrace, " + IPAdresaRegistrace + ":" + SWPortRegistrace.ToString()
                    + ", IPAdresaAlarm=" + IPAdresaAlarm + ":" + SWPortAlarm.ToString() + ", UzivatelskeJmeno=" + UzivatelskeJmeno;
            }
        }
        #endregion //Modem
    }
}
