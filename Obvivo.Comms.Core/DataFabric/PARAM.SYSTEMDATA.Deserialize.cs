/*
 * Maps a device's system parameter record between its binary image and object fields, and derives
 * display text, per-type limits and allowed calculation-standard combinations from lookup tables
 * in Constants. Deserialize first sizes the raw string buffers with Align, then reads a fixed head
 * whose layout depends on whether the owner's constant parameters report
 * UmiNovaGeneracePristrojuELCOR3. After that it reads optional tail fields one at a time while the
 * stream position is still inside the record, and finally stores the consumed length in Delka.
 * Many members read the owning TreeStructure and its ConstParam, so the owner has to exist.
 * Deserialize creates a default owner when none is set. The three ADRESATYPCISLO fields get the
 * same treatment in every address-mapping override and in AdresaDatList.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class SYSTEMDATA : OBJEKTDATA
        {
            /// <summary>
            /// textova reprezentace PodminkyProSpalneTeplo
            /// </summary>
            [XmlIgnore]
            public string PodminkyProSpalneTeploStr
            {
                // Uses the stored byte PodminkyProSpalneTeplo directly as the key into
                // TxtPrepocetSpalnehoTepla. There is no setter, so this text is read-only.
                get { return Constants.TxtPrepocetSpalnehoTepla[PodminkyProSpalneTeplo]; }
            }

            /// <summary>
            /// textova reprezentace PodminkyProHutnotu
            /// </summary>
            [XmlIgnore]
            public string PodminkyProHutnotuStr
            {
                // GetStringPole is given the table and the stored id. The setter below calls
                // GetIdArray with the same table to turn text back into the id, so the two
                // directions stay consistent only while they share TxtPrepocetHustoty.
                get { return ResourceString.GetStringPole(Constants.TxtPrepocetHustoty, PodminkyProHutnotu); }
                set { PodminkyProHutnotu = ResourceString.GetIdArray(value, Constants.TxtPrepocetHustoty); }
            }

            /// <summary>
            /// textova reprezentace Bit_VyznamPrepinace
            /// </summary>
            [XmlIgnore]
            public string Bit_VyznamPrepinaceStr
            {
                // The PREPINAC value is cast to byte to index the text table, and the setter casts
                // the id from GetIdArray back to PREPINAC. Enum values above 255 would be
                // truncated by the byte cast.
                get { return ResourceString.GetStringPole(Constants.TxtPoleVyznamPrepinace, (byte)Bit_VyznamPrepinace); }
                // Text not found by GetIdArray produces whatever id that helper returns, cast
                // straight to the enum without a range check here.
                set { Bit_VyznamPrepinace = (Enums.PREPINAC)ResourceString.GetIdArray(value, Constants.TxtPoleVyznamPrepinace); }
            }

            /// <summary>
            /// Pocet velicin jednoho daneho typu, ktere muze zarizeni zaznamenavat (nezavisi na skutecne instalovanem poctu).
            /// </summary>
            /// <param name="TypVeliciny">Typ velicin (HW,teplota,...)</param>
            public int MaximalniPocetVelicin(Enums.TYP TypVeliciny)
            {
                // podminky pro systemy
                if (!Constants.VlastnostiTypu.ContainsKey(TypVeliciny))
                    return 0;

                // modem
                if (Typ.In(Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3) && TypVeliciny == Enums.TYP.MODEM)
                    return 1;

                // detekce systemu
                if (Typ == Enums.TYP.SYSTEMDATCOMK4)
                    return Constants.VlastnostiTypu[TypVeliciny].MaximalniPocetVelicinVeK4;

                // Reached only after the quantity type is known in VlastnostiTypu, after the
                // Pico/UltraPico ELCOR3 modem case has returned 1, and after the K4 case. This
                // line looks up the device's own Typ to read its JeSystemElcor3 flag. For example,
                // asking for MODEM on SYSTEMPICOELCOR3 returns 1 before any table column is
                // consulted.
                if (Constants.VlastnostiTypu[Typ].JeSystemElcor3)
                    return Constants.VlastnostiTypu[TypVeliciny].MaximalniPocetVelicinVeEL3;

                // Every system type that is neither K4 nor flagged JeSystemElcor3 falls through to
                // the RTU column of the quantity's entry.
                return Constants.VlastnostiTypu[TypVeliciny].MaximalniPocetVelicinVeRTU;
            }

            /// <summary>
            /// Vraci kodovani textu podle hodnoty JazykPristroje
            /// </summary>
            public System.Text.Encoding GetEncoding()
            {
                // JazykPristroje is mapped to a code page number through
                // PrevodJazykaPristrojeNaKodovouStranku, and Encoding.GetEncoding builds the text
                // encoding for device strings from it. A language byte missing from that map is
                // not handled here.
                return System.Text.Encoding.GetEncoding(Constants.PrevodJazykaPristrojeNaKodovouStranku[JazykPristroje]);
            }

            /// <summary>
            /// Vraci vsechny normy prepoctu s jejich textovym popisem
            /// </summary>
            public Dictionary<object, string> SupportedPrepocetPodleNormy()
            {
                // Keys are the boxed enum values, so callers must look entries up with
                // PREPOCETPODLENORMY values and not with plain integers.
                Dictionary<object, string> ItemsCollection = new Dictionary<object, string>();

                // Enum.GetValues returns every defined value, so the result has one entry per
                // standard whether or not the current device type allows it.
                // JeMoznaKombinaceRegionNorma is the check for that.
                foreach (Enums.PREPOCETPODLENORMY NormaPrepoctu in Enum.GetValues(typeof(Enums.PREPOCETPODLENORMY)))
                {
                    // The text table is chosen once per device by Umi_ELCOR3, and the enum value
                    // cast to byte is the index. If the enum ever had two names with the same
                    // value, Dictionary.Add would throw on the duplicate key.
                    ItemsCollection.Add(NormaPrepoctu, ResourceString.GetStringPole(Umi_ELCOR3 ? Constants.TxtPoleTypyNorem : Constants.TxtPoleTypyNoremStara, (byte)NormaPrepoctu));
                }

                // The dictionary is newly built on each call, so callers can change it without
                // affecting later calls.
                return ItemsCollection;
            }

            /// <summary>
            /// Lze danou kombinaci Regionu a Prepoctu z Normy pouzit pro zvolene Typ
            /// </summary>
            public bool JeMoznaKombinaceRegionNorma(Enums.REGIONPOUZITI region, Enums.PREPOCETPODLENORMY prepocet, double verzeSW)
            {
                // Region and standard are treated as valid only when their numeric value is below
                // the count of enum names. This assumes the values run 0, 1, 2 and so on. With
                // five region names, for example, only 0 to 4 pass. Out-of-range values return
                // false before any table is indexed.
                if ((byte)region < 0 || (byte)region >= Enum.GetNames(typeof(Enums.REGIONPOUZITI)).Length)
                    return false;
                // Same bound for the standard. This keeps the (int)prepocet column index inside
                // the combination tables below, as long as those tables have a column per enum
                // name.
                if ((byte)prepocet < 0 || (byte)prepocet >= Enum.GetNames(typeof(Enums.PREPOCETPODLENORMY)).Length)
                    return false;

                // The device type picks which two-dimensional table of allowed combinations is
                // used. Rows are regions and columns are standards.
                switch (Typ)
                {
                    // DATCOM-family systems share one table.
                    case Enums.TYP.SYSTEMDATCOMRTU:
                    case Enums.TYP.SYSTEMDATCOM2:
                    case Enums.TYP.SYSTEMDATCOMAMR2:
                    case Enums.TYP.SYSTEMDATCOMK4:
                    case Enums.TYP.SYSTEMDATCOMAMR3:
                        // Row 0 is used whatever region was passed, so for these types only the
                        // standard decides the result.
                        return Constants.MoznaKombinaceRegionNormaAMR[0, (int)prepocet];

                    // ELCOR2 uses its own table plus one version-dependent exception.
                    case Enums.TYP.SYSTEMELCOR2:
                        // od verze 2.2 je Region.STANDARD povoleny pro PREPOCETAGA8_92DC a PREPOCET_GOST_30319_3
                        if (region == Enums.REGIONPOUZITI.STANDARD && prepocet.In(Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC, Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3) && verzeSW >= 2.2)
                            return true;

                        // For example, region STANDARD with PREPOCETAGA8_92DC and software 2.1 is
                        // not caught by the exception above, so the table decides. With 2.2 or
                        // later the method returns true first.
                        return Constants.MoznaKombinaceRegionNormaElcor2[(int)region, (int)prepocet];

                    // Mini, maxi, nano and pico variants of the older generation share one table.
                    case Enums.TYP.SYSTEMMELCOR2:
                    case Enums.TYP.SYSTEMMAXELCOR2:
                    case Enums.TYP.SYSTEMNANOELCOR:
                    case Enums.TYP.SYSTEMPICOELCOR:
                    case Enums.TYP.SYSTEMPICODATCOM:
                        // Both region and standard index the table here, unlike the DATCOM case.
                        return Constants.MoznaKombinaceRegionNormaMiniMaxiElcor[(int)region, (int)prepocet];

                    // These ELCOR3 types use the ELCOR3 table, but the SGERGmodH2 standard is
                    // first limited to certain firmware versions.
                    case Enums.TYP.SYSTEMNANOELCOR3:
                    case Enums.TYP.SYSTEMMELCOR3:
                    case Enums.TYP.SYSTEMLITEELCOR3:
                        // kontrola SW verzi pro SYSTEMNANOELCOR3
                        if (prepocet.In(Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2))
                        {
                            // SGERGmodH2 is allowed only for versions 1.26 up to but not including
                            // 2, or 2.26 up to but not including 3. For example, 2.10 returns
                            // false, while 2.30 passes on to the table.
                            if (verzeSW < 1.26 || verzeSW >= 3 || (verzeSW >= 2 && verzeSW < 2.26))
                                return false;
                        }

                        // A version that passes the window still needs the table to allow the
                        // region and standard pair.
                        return Constants.MoznaKombinaceRegionNormaElcor3[(int)region, (int)prepocet];

                    // Pico and UltraPico ELCOR3 use the same table as the other ELCOR3 types, with
                    // lower version thresholds.
                    case Enums.TYP.SYSTEMPICOELCOR3:
                    case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                        // kontrola SW verzi pro SYSTEMPICOELCOR3
                        if (prepocet.In(Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2))
                        {
                            // Allowed windows here are 1.24 to below 2 and 2.24 to below 3. For
                            // example, 1.25 is accepted here but would be rejected for the nano, M
                            // and lite types above.
                            if (verzeSW < 1.24 || verzeSW >= 3 || (verzeSW >= 2 && verzeSW < 2.24))
                                return false;
                        }

                        // Same ELCOR3 table as the group above, so only the firmware window
                        // differs between the two groups.
                        return Constants.MoznaKombinaceRegionNormaElcor3[(int)region, (int)prepocet];

                    default: //system neexistuje
                        // Any type not listed, including non-system types, returns false.
                        return false;
                }
            }

            /// <summary>
            /// Lze danou kombinaci Regionu a Prepoctu z Normy pouzit pro zvolene Typ
            /// </summary>
            public bool JeMoznaKombinaceRegionNorma()
            {
                // Checks the record's current settings against the firmware version held in the
                // owner's constant parameters. OwnerTreeStructure is read without a null check, so
                // an owner must be set.
                return JeMoznaKombinaceRegionNorma(RegionPouziti, PrepocetPodleNormy, OwnerTreeStructure.ConstParam.iVerzeSW);
            }

            /// <summary>
            /// Vraci soucet slozek datenove skupiny plynu. Tzn. vraci procentni soucet plynu podle zvoleneho prepoctu
            /// </summary>
            public float GasCompositionSum() // procenta plynu
            {
                // Which components count depends on the selected standard, because each standard
                // uses a different set of gas components.
                switch (PrepocetPodleNormy)
                {
                    // AGA8-92DC sums all 21 stored components.
                    case Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC:
                        return CO2 + H2 + N2_H2 + H2S + He + H2O + O2 + Ar + CO + C1H4 + C2H6 + C3H8 + iC4H10 + nC4H10 + iC5H12 + nC5H12 + C6H14 + C7H16 + C8H18 + C9H20 + C10H22;

                    // GOST 30319.3 sums 12 components. It leaves out H2S, H2O, O2, Ar, CO and C7
                    // to C10.
                    case Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3:
                        return CO2 + H2 + N2_H2 + He + C1H4 + C2H6 + C3H8 + iC4H10 + nC4H10 + iC5H12 + nC5H12 + C6H14;

                    // Any other standard returns 0 instead of a sum, so a zero result does not
                    // always mean the components are zero.
                    default:
                        return 0.0f;
                }
            }

            /// <summary>
            /// Derives a second type from the system type through TYPHWPrevody.
            /// </summary>
            public Enums.TYP TypHW/*Hlavice*/
            {
                get
                {
                    // The mapping entry is an indexable collection, and element 1 is returned.
                    // Types without an entry give ZADNY.
                    if (Constants.TYPHWPrevody.ContainsKey(Typ))
                        return Constants.TYPHWPrevody[Typ][1];
                    else
                        return Enums.TYP.ZADNY;
                }
            }

            /// <summary>
            /// Builds the display name from the variant entry, the per-OEM name table and the two
            /// address fields, through a localized format string.
            /// </summary>
            public string Nazev
            {
                get
                {

                    // With no owner, OEM and variant fall back to 0. An OEM value outside the enum
                    // falls back to PELMELIO.
                    var OEM = (Enums.OEM_Version)(OwnerTreeStructure?.ConstParam.oem ?? 0);
                    // The variant number is used below to pick the matching device entry.
                    var Varianta = OwnerTreeStructure?.ConstParam.VariantaPristroje ?? 0;
                    // Enum.IsDefined checks the numeric OEM value, so any byte outside the enum's
                    // defined values is replaced before it is used as an array index.
                    if (!Enum.IsDefined(typeof(Enums.OEM_Version), OEM))
                    {
                        OEM = Enums.OEM_Version.PELMELIO;
                    }

                    // Kept when no device entry matches the type and variant.
                    string name = "Noname";
                    // Looks up the first entry in the device menu list whose Typ and Cislo equal
                    // this type and variant. The null-conditional makes a missing match give a
                    // null key.
                    string key = Constants.VelicinyAvailable[Enums.MENU.Pristroj].Find(t => t.Typ == this.Typ && t.Cislo == Varianta)?.Nazev;
                    if (!String.IsNullOrEmpty(key))
                    {
                        // The name table row for the key is indexed by the OEM number.
                        name = Constants.NameByOEM[key][(int)OEM];
                        // An empty OEM-specific name falls back to column 0 of the same row. A
                        // non-empty column 0 is never replaced.
                        if (name == "")
                            name = Constants.NameByOEM[key][0];
                    }

                    // The SNazevSystem resource is formatted with the name, Adresa1 and Adresa2 as
                    // arguments 0, 1 and 2, using the object's culture.
                    return String.Format(ResourceString.GetString("SNazevSystem", GetCultureInfo()), name, this.Adresa1, this.Adresa2);
                }
            }

            /// <summary>
            /// Forwards to the three address fields in a fixed order. The other address-mapping
            /// overrides and AdresaDatList use the same three fields in the same order, so a new
            /// address field has to be added to all of them.
            /// </summary>
            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaBituChybaSite.AdresaDatDoOBJEKTDATA();
                AdresaVstBituOvlModemu.AdresaDatDoOBJEKTDATA();
                AdresaVystBituOvlModemu.AdresaDatDoOBJEKTDATA();
            }

            /// <summary>
            /// Runs the opposite mapping for the same three fields.
            /// </summary>
            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaBituChybaSite.OBJEKTDATADoAdresaDat();
                AdresaVstBituOvlModemu.OBJEKTDATADoAdresaDat();
                AdresaVystBituOvlModemu.OBJEKTDATADoAdresaDat();
            }

            /// <summary>
            /// Same three fields, for the type-and-number mapping.
            /// </summary>
            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaBituChybaSite.TypCisloDoOBJEKTDATA();
                AdresaVstBituOvlModemu.TypCisloDoOBJEKTDATA();
                AdresaVystBituOvlModemu.TypCisloDoOBJEKTDATA();
            }

            /// <summary>
            /// Passes the old and new number objects to each address field's Replace. A field that
            /// does not refer to the old object is left to Replace to ignore.
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaBituChybaSite.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaVstBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaVystBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
            }

            /// <summary>
            /// Each call sets every field's Meno to its own field name before returning, so the
            /// list always carries those labels even if they were changed elsewhere.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                this.AdresaBituChybaSite.Meno = "AdresaBituChybaSite";
                this.AdresaVstBituOvlModemu.Meno = "AdresaVstBituOvlModemu";
                this.AdresaVystBituOvlModemu.Meno = "AdresaVystBituOvlModemu";

                // The list holds the field objects themselves, in the same order as the mapping
                // overrides.
                return new List<ADRESATYPCISLO> { this.AdresaBituChybaSite, this.AdresaVstBituOvlModemu, this.AdresaVystBituOvlModemu };
            }

            /// <summary>
            /// Delegates to the owning tree and passes this system as context. Without an owner the
            /// result is null, not an empty list.
            /// </summary>
            public List<AvailableTyp> ListAvailableVelicina(Enums.MENU skupina)
            {
                return this.OwnerTreeStructure?.ListAvailableVelicina(this, skupina);
            }

            /// <summary>
            /// The default input 255 is passed through unchanged. Without an owner nothing is added
            /// and null is returned.
            /// </summary>
            public OBJEKTDATA Add(Enums.TYP Typ, byte Vstup = 255)
            {
                return OwnerTreeStructure?.Add(Typ, Vstup, this);
            }

            public bool Remove(OBJEKTDATA velicina)
            {
                // Without an owner this returns false.
                return OwnerTreeStructure?.Remove(velicina) ?? false;
            }

            /// <summary>
            /// Calls Nazev, so it depends on the same resource lookups and owner fallbacks.
            /// </summary>
            public override string ToString()
            {
                return "Typ=" + Typ.ToString() + ", " + this.Nazev + ", Jazyk=" + JazykPristroje.ToString() + ", Region=" + RegionPouziti.ToString();
            }

            /// <summary>
            /// Resizes each raw byte buffer to its record width by calling EntityFabric.Align.
            /// Deserialize reads exactly Length bytes for each buffer, so these widths set the
            /// binary layout.
            /// </summary>
            public void Align()
            {
                // The widths below match the field widths in the device record. Changing one
                // shifts every field read after it.
                NazevStaniceRaw = EntityFabric.Align(NazevStaniceRaw, 17);
                ModemInicializaceRaw = EntityFabric.Align(ModemInicializaceRaw, 32);
                ModemVytoceniRaw = EntityFabric.Align(ModemVytoceniRaw, 32);
                ModemZaveseniRaw = EntityFabric.Align(ModemZaveseniRaw, 8);
                SpecialInicializaceRaw = EntityFabric.Align(SpecialInicializaceRaw, 48);
                SpecialInicializace1Raw = EntityFabric.Align(SpecialInicializace1Raw, 32);
                UzivatelskeJmenoRaw = EntityFabric.Align(UzivatelskeJmenoRaw, 17);
                UzivatelskeJmeno1Raw = EntityFabric.Align(UzivatelskeJmeno1Raw, 32);
                // The three password buffers are later passed to XorujUZIVATELSKE with offsets
                // built from these lengths, so their sizes also set those offsets.
                HesloRaw = EntityFabric.Align(HesloRaw, 13);
                Heslo1Raw = EntityFabric.Align(Heslo1Raw, 4);
                Heslo2Raw = EntityFabric.Align(Heslo2Raw, 16);
                ModemPrikazovyRezimRaw = EntityFabric.Align(ModemPrikazovyRezimRaw, 8);
                PINRaw = EntityFabric.Align(PINRaw, 9);
                CislaSMSRaw = EntityFabric.Align(CislaSMSRaw, 32);
                // The IP address buffers are 4 bytes each.
                IPAdresaRegistraceRaw = EntityFabric.Align(IPAdresaRegistraceRaw, 4);
                IPAdresaAlarmRaw = EntityFabric.Align(IPAdresaAlarmRaw, 4);
                IPAdresaPingRaw = EntityFabric.Align(IPAdresaPingRaw, 4);
                ModemCisloSIMRaw = EntityFabric.Align(ModemCisloSIMRaw, 17);
                TlakDefaultJednotkaRaw = EntityFabric.Align(TlakDefaultJednotkaRaw, 8);
                TeplotaDefaultJednotkaRaw = EntityFabric.Align(TeplotaDefaultJednotkaRaw, 8);
                SpalneTeploDefaultJednotkaRaw = EntityFabric.Align(SpalneTeploDefaultJednotkaRaw, 8);
                VyskaDefaultJednotkaRaw = EntityFabric.Align(VyskaDefaultJednotkaRaw, 8);
                HutnotaDefaultJednotkaRaw = EntityFabric.Align(HutnotaDefaultJednotkaRaw, 8);
                CasPrepnutiFakturaceRaw = EntityFabric.Align(CasPrepnutiFakturaceRaw, 5);
                // Last buffer sized, and the last raw string read before the optional tail.
                VerzeTelvesuRaw = EntityFabric.Align(VerzeTelvesuRaw, 4);
            }

            /// <summary>
            /// Reads the record from the stream's current position and returns the absolute
            /// position after the last byte read. It also overwrites Delka with the number of bytes
            /// actually consumed.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // The reader is not disposed, so memStream stays open for the caller and for the
                // nested Deserialize calls that share it.
                BinaryReader br = new BinaryReader(memStream);

                // Must run before any read, because ReadBytes takes its byte counts from the
                // buffer lengths Align sets.
                Align();

                // Without an owner, a new TreeStructure with a default SYSTEMDATAKONST is created.
                // The layout flags read below then come from that default object, and this
                // object's owner is replaced.
                if (OwnerTreeStructure == null)
                {
                    OwnerTreeStructure = new TreeStructure();
                    OwnerTreeStructure.ConstParam = new SYSTEMDATAKONST();
                }

                // The optional tail checks below test stream position against Delka +
                // StartPosition, so they use whatever values the base class has for those fields
                // at that point.
                base.Deserialize(memStream);

                // POZOR: SYSTEMDATA demaze hesla *Raw
                PINRaw = new byte[PINRaw.Length];
                // Replacing each password and PIN buffer with a zero-filled array of the same
                // length means a field the selected layout does not read is left zeroed, not
                // holding an earlier value.
                HesloRaw = new byte[HesloRaw.Length];
                Heslo1Raw = new byte[Heslo1Raw.Length];
                Heslo2Raw = new byte[Heslo2Raw.Length];

                // The fixed head starts here. Every field is read in strict record order, and the
                // counts come from the aligned buffers.
                NazevStaniceRaw = br.ReadBytes(NazevStaniceRaw.Length);
                Adresa1 = br.ReadUInt16();
                Adresa2 = br.ReadByte();
                NejmensiPerioda = br.ReadByte();
                PeriodaArchivuSekund = br.ReadUInt16();

                // Older devices store one port's speed, protocol and control byte plus three modem
                // command strings here. New-generation ELCOR3 devices store settings for the IR
                // head and three ports instead.
                if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                {
                    Rychlost_0 = br.ReadByte();
                    PlynarenskaHodina = br.ReadByte();
                    Protokol = (Enums.PROTOCOLS)br.ReadByte();
                    PocetZakladnichVelicin = br.ReadByte();
                    BitControl0 = br.ReadByte();
                    // The modem strings come only from the old layout, so their values are left
                    // unchanged when the new layout is read.
                    ModemInicializaceRaw = br.ReadBytes(ModemInicializaceRaw.Length);
                    ModemVytoceniRaw = br.ReadBytes(ModemVytoceniRaw.Length);
                    ModemZaveseniRaw = br.ReadBytes(ModemZaveseniRaw.Length);
                }
                else
                {
                    // In the new layout the gas hour comes first, then triples of speed, protocol
                    // and control byte for the IR head and ports 0 to 2.
                    PlynarenskaHodina = br.ReadByte();
                    Rychlost_IRHlavice = br.ReadByte();
                    Protokol_IRHlavice = (Enums.PROTOCOLS)br.ReadByte();
                    BitControl_IRHlavice = br.ReadByte();
                    Rychlost_0 = br.ReadByte();
                    Protokol_0 = (Enums.PROTOCOLS)br.ReadByte();
                    BitControl_0 = br.ReadByte();
                    Rychlost_1 = br.ReadByte();
                    Protokol_1 = (Enums.PROTOCOLS)br.ReadByte();
                    BitControl_1 = br.ReadByte();
                    Rychlost_2 = br.ReadByte();
                    Protokol_2 = (Enums.PROTOCOLS)br.ReadByte();
                    BitControl_2 = br.ReadByte();
                    // Both layouts end this block with the base quantity count, but at different
                    // offsets.
                    PocetZakladnichVelicin = br.ReadByte();
                }

                // From here both layouts share the reference conditions, the standard selection
                // and the first gas components.
                VztaznyTlak = br.ReadSingle();
                VztaznaTeplota = br.ReadSingle();
                PrepocetPodleNormy = (Enums.PREPOCETPODLENORMY)br.ReadByte();
                CO2 = br.ReadSingle();
                N2_H2 = br.ReadSingle();
                SpalneTeplo = br.ReadSingle();
                Hutnota = br.ReadSingle();
                BarometrickyTlak = br.ReadSingle();
                Vyska = br.ReadSingle();
                // The nested address object reads its own bytes from the same stream, and the
                // BinaryReader continues right after them.
                AdresaBituChybaSite.Deserialize(memStream);
                JazykPristroje = br.ReadByte();

                DelkaOkamzitychDat = br.ReadUInt16();
                AdrOkamBinaruStatusu = br.ReadUInt16();
                // Keeps a copy of each address as it was read, next to the value that may later be
                // changed.
                AdrOkamBinaruStatusuPuvodni = AdrOkamBinaruStatusu;
                AdrOkamStatusuZarizeni = br.ReadUInt16();
                AdrOkamStatusuZarizeniPuvodni = AdrOkamStatusuZarizeni;

                // Record lengths and counts for the archives follow. Each is an unsigned 16-bit
                // value.
                DelkaZaznamuArchivuDat = br.ReadUInt16();
                DelkaZaznamuArchivuDen = br.ReadUInt16();
                DelkaZaznamuArchivuMesic = br.ReadUInt16();
                DelkaZaznamuArchivuExtrem = br.ReadUInt16();
                PocetZaznamuArchivuDen = br.ReadUInt16();
                PocetZaznamuArchivuMesic = br.ReadUInt16();
                PocetZaznamuArchivuBinar = br.ReadUInt16();
                CasIRHlavice = br.ReadByte();
                CasHlavnihoMenu = br.ReadByte();

                BitControl = br.ReadByte();

                // The flag is only ever set to true here, for gas-meter-capable or new-generation
                // devices. It is never cleared, and for other devices it is left as it stood.
                if (OwnerTreeStructure.ConstParam.UmiBytPlynomer || OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                    Bit_UrezavatCitace = true;

                // Modem, network and login settings exist only in the old layout. New-generation
                // records skip straight to the region byte.
                if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                {
                    TypModemu = (Enums.TYPMODEMU)br.ReadByte();
                    // Both modem control bit addresses read their own bytes from the shared
                    // stream.
                    AdresaVstBituOvlModemu.Deserialize(memStream);
                    AdresaVystBituOvlModemu.Deserialize(memStream);

                    SpecialInicializaceRaw = br.ReadBytes(SpecialInicializaceRaw.Length);
                    IPAdresaRegistraceRaw = br.ReadBytes(IPAdresaRegistraceRaw.Length);
                    IPAdresaAlarmRaw = br.ReadBytes(IPAdresaAlarmRaw.Length);
                    PeriodaPosilaniRegistrDiagn = br.ReadByte();
                    ModAutentizace = (Enums.TYPAUTHENTIC)br.ReadByte();
                    SWPortRegistrace = br.ReadUInt16();
                    SWPortAlarm = br.ReadUInt16();
                    UzivatelskeJmenoRaw = br.ReadBytes(UzivatelskeJmenoRaw.Length);
                    // HesloRaw is filled only in the old layout. In the new layout it stays the
                    // zeroed buffer created above.
                    HesloRaw = br.ReadBytes(HesloRaw.Length);
                }

                RegionPouziti = (Enums.REGIONPOUZITI)br.ReadByte();
                // The byte is reinterpreted as signed, so values 128 to 255 become -128 to -1.
                PocetCelychMistObjemPrep = (sbyte)br.ReadByte();
                if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                {
                    // Old layouts carry the IR head speed here. New layouts already read it in the
                    // head block.
                    Rychlost_IRHlavice = br.ReadByte();
                }

                // The remaining gas components follow in a fixed order. GasCompositionSum adds
                // them together with CO2 and N2_H2, which were read earlier.
                H2 = br.ReadSingle();
                H2S = br.ReadSingle();
                He = br.ReadSingle();
                H2O = br.ReadSingle();
                O2 = br.ReadSingle();
                Ar = br.ReadSingle();
                CO = br.ReadSingle();
                C1H4 = br.ReadSingle();
                C2H6 = br.ReadSingle();
                C3H8 = br.ReadSingle();
                iC4H10 = br.ReadSingle();
                nC4H10 = br.ReadSingle();
                iC5H12 = br.ReadSingle();
                nC5H12 = br.ReadSingle();
                C6H14 = br.ReadSingle();
                C7H16 = br.ReadSingle();
                C8H18 = br.ReadSingle();
                C9H20 = br.ReadSingle();
                C10H22 = br.ReadSingle();

                if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                {
                    // Ping address and period exist only in the old layout.
                    IPAdresaPingRaw = br.ReadBytes(IPAdresaPingRaw.Length);
                    PeriodaPing = br.ReadUInt16();
                }

                // Present in both layouts.
                VerzeTelvesuRaw = br.ReadBytes(VerzeTelvesuRaw.Length);

                if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                {
                    // PINRaw is filled only in the old layout. Otherwise it keeps the zeroed
                    // buffer.
                    ModemPrikazovyRezimRaw = br.ReadBytes(ModemPrikazovyRezimRaw.Length);
                    PINRaw = br.ReadBytes(PINRaw.Length);
                }

                // The last field of the common fixed part, followed by the first unit type byte,
                // which is always read.
                DelkaZaznamuArchivuStatusu = br.ReadUInt16();

                TypTlakDefaultJednotka = (Enums.UNIT)br.ReadByte();
                // From here each field is read only while the position is still before Delka +
                // StartPosition. A shorter record from older firmware therefore stops early and
                // leaves later fields unchanged. The test only checks that the end has not been
                // reached. A multi-byte read that starts before the end always reads its full
                // width.
                if (memStream.Position < Delka + StartPosition)
                {
                    TlakDefaultJednotkaRaw = br.ReadBytes(TlakDefaultJednotkaRaw.Length);

                    if (memStream.Position < Delka + StartPosition)
                    {
                        TypTeplotaDefaultJednotka = (Enums.UNIT)br.ReadByte();

                        if (memStream.Position < Delka + StartPosition)
                        {
                            TeplotaDefaultJednotkaRaw = br.ReadBytes(TeplotaDefaultJednotkaRaw.Length);

                            if (memStream.Position < Delka + StartPosition)
                            {
                                TypVyskaDefaultJednotka = (Enums.UNIT)br.ReadByte();

                                if (memStream.Position < Delka + StartPosition)
                                {
                                    VyskaDefaultJednotkaRaw = br.ReadBytes(VyskaDefaultJednotkaRaw.Length);

                                    if (memStream.Position < Delka + StartPosition)
                                    {
                                        TypSpalneTeploDefaultJednotka = (Enums.UNIT)br.ReadByte();

                                        if (memStream.Position < Delka + StartPosition)
                                        {
                                            SpalneTeploDefaultJednotkaRaw = br.ReadBytes(SpalneTeploDefaultJednotkaRaw.Length);

                                            // Position is still inside the record, so the next
                                            // optional group is entered.
                                            if (memStream.Position < Delka + StartPosition)
                                            {
                                                // Old-layout records carry the SMS numbers before
                                                // the daylight-saving region byte. New-layout
                                                // records go straight to that byte.
                                                if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                                                {
                                                    CislaSMSRaw = br.ReadBytes(CislaSMSRaw.Length);
                                                    // If the SMS numbers end exactly at or past the
                                                    // record end, the jump skips every remaining
                                                    // optional read and goes to the password
                                                    // post-processing.
                                                    if (memStream.Position >= Delka + StartPosition)
                                                        goto koniec;
                                                }

                                                // Region for daylight-saving handling, followed by
                                                // the GMT offset, which is read as a signed byte.
                                                RegionDST = (Enums.REGIONDST)br.ReadByte();

                                                if (memStream.Position < Delka + StartPosition)
                                                {
                                                    PosunGMT = (sbyte)br.ReadByte();

                                                    if (memStream.Position < Delka + StartPosition)
                                                    {
                                                        // Billing archive settings follow, one field per
                                                        // position check.
                                                        DelkaZaznamuArchivuFakturacni = br.ReadUInt16();

                                                        if (memStream.Position < Delka + StartPosition)
                                                        {
                                                            PocetZaznamuArchivuFakturacni = br.ReadUInt16();

                                                            if (memStream.Position < Delka + StartPosition)
                                                            {
                                                                ArchivFakturaceDenRaw = br.ReadByte();

                                                                if (memStream.Position < Delka + StartPosition)
                                                                {
                                                                    ArchivFakturaceMesicRaw = br.ReadByte();

                                                                    if (memStream.Position < Delka + StartPosition)
                                                                    {
                                                                        ArchivFakturacePerioda = br.ReadByte();

                                                                        if (memStream.Position < Delka + StartPosition)
                                                                        {
                                                                            CasPrepnutiFakturaceRaw = br.ReadBytes(CasPrepnutiFakturaceRaw.Length);

                                                                            if (memStream.Position < Delka + StartPosition)
                                                                            {
                                                                                // The byte is cast straight to FA_BILL without a
                                                                                // range check.
                                                                                PricinaPrepnutiFakturace = (Enums.FA_BILL)br.ReadByte();

                                                                                if (memStream.Position < Delka + StartPosition)
                                                                                {
                                                                                    // The raw id used by PodminkyProSpalneTeploStr.
                                                                                    PodminkyProSpalneTeplo = br.ReadByte();

                                                                                    if (memStream.Position < Delka + StartPosition)
                                                                                    {
                                                                                        // The two layouts split again. Old records continue
                                                                                        // with the second login, SIM number, second special
                                                                                        // init, third password, alarm repeat settings and
                                                                                        // BitControl1. New records start with BitControl1
                                                                                        // and continue with limits, density conditions and
                                                                                        // extra reference temperatures.
                                                                                        if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                                                                                        {
                                                                                            UzivatelskeJmeno1Raw = br.ReadBytes(UzivatelskeJmeno1Raw.Length);

                                                                                            if (memStream.Position < Delka + StartPosition)
                                                                                            {
                                                                                                Heslo1Raw = br.ReadBytes(Heslo1Raw.Length);

                                                                                                if (memStream.Position < Delka + StartPosition)
                                                                                                {
                                                                                                    // Still old layout, so each further field is read
                                                                                                    // only while bytes remain.
                                                                                                    ModemCisloSIMRaw = br.ReadBytes(ModemCisloSIMRaw.Length);

                                                                                                    if (memStream.Position < Delka + StartPosition)
                                                                                                    {
                                                                                                        SpecialInicializace1Raw = br.ReadBytes(SpecialInicializace1Raw.Length);

                                                                                                        if (memStream.Position < Delka + StartPosition)
                                                                                                        {
                                                                                                            Heslo2Raw = br.ReadBytes(Heslo2Raw.Length);

                                                                                                            if (memStream.Position < Delka + StartPosition)
                                                                                                            {
                                                                                                                TimeoutOpakovaniAlarmu = br.ReadUInt16();

                                                                                                                if (memStream.Position < Delka + StartPosition)
                                                                                                                {
                                                                                                                    PocetOpakovaniAlarmu = br.ReadByte();

                                                                                                                    if (memStream.Position < Delka + StartPosition)
                                                                                                                    {
                                                                                                                        // Last optional field of the old layout.
                                                                                                                        BitControl1 = br.ReadByte();
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // New layout reads BitControl1 as soon as this
                                                                                            // branch is entered, because the enclosing check
                                                                                            // already made sure the position is inside the
                                                                                            // record.
                                                                                            BitControl1 = br.ReadByte();

                                                                                            if (memStream.Position < Delka + StartPosition)
                                                                                            {
                                                                                                // Pressure and temperature limits are 4-byte floats.
                                                                                                MaxMezTlaku = br.ReadSingle();

                                                                                                if (memStream.Position < Delka + StartPosition)
                                                                                                {
                                                                                                    MinMezTeploty = br.ReadSingle();

                                                                                                    if (memStream.Position < Delka + StartPosition)
                                                                                                    {
                                                                                                        // The raw id used by PodminkyProHutnotuStr.
                                                                                                        PodminkyProHutnotu = br.ReadByte();

                                                                                                        if (memStream.Position < Delka + StartPosition)
                                                                                                        {
                                                                                                            TypHutnotaDefaultJednotka = (Enums.UNIT)br.ReadByte();

                                                                                                            if (memStream.Position < Delka + StartPosition)
                                                                                                            {
                                                                                                                HutnotaDefaultJednotkaRaw = br.ReadBytes(HutnotaDefaultJednotkaRaw.Length);

                                                                                                                if (memStream.Position < Delka + StartPosition)
                                                                                                                {
                                                                                                                    VztaznaTeplota1 = br.ReadSingle();

                                                                                                                    if (memStream.Position < Delka + StartPosition)
                                                                                                                    {
                                                                                                                        // Last optional field of the new layout.
                                                                                                                        VztaznaTeplota2 = br.ReadSingle();
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Target of the early exit after the SMS numbers. Every path continues into the
                // password post-processing from here.
                koniec:;

                // Only old-layout records carry the passwords and PIN, so only they get this
                // processing. New-layout buffers stay zeroed.
                if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                {
                    XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                    // The third argument grows by the lengths of the preceding buffers, so each
                    // password continues where the previous one ended. If the buffers keep the
                    // widths given to Align, the offsets are 13 and then 13 + 4 = 17.
                    XorujUZIVATELSKE(Heslo1Raw, Heslo1Raw.Length, HesloRaw.Length);
                    XorujUZIVATELSKE(Heslo2Raw, Heslo2Raw.Length, HesloRaw.Length + Heslo1Raw.Length);
                    // The PIN is processed without an offset argument, separately from the
                    // password sequence.
                    XorujUZIVATELSKE(PINRaw, PINRaw.Length);
                };

                // Records the bytes consumed from StartPosition. For example, a start of 100 and
                // an end of 340 store 240. The ushort cast keeps only the low 16 bits of the
                // difference.
                Delka = (ushort)(memStream.Position - StartPosition);
                // Returns the absolute stream position, not the length just stored.
                return memStream.Position;
            }
        }

    }
}
