/*
 * Keeps an editable tree of configuration objects and the tools to walk it, plus a list that
 * gathers errors and default values for one system type. Each TreeNodeStructure wraps one
 * OBJEKTDATA in Tag and holds its child nodes. Every listing method walks the tree depth first,
 * visiting a node before its children. A TreeStructure holds the top-level nodes, and Nodes[0] is
 * read as the system node by SystemData, Align, UpdateSystemModem and SafeSystemData. Node methods
 * that check inputs or change the tree pass the call to Tag.OwnerTreeStructure, so a node's Tag
 * and its owner must be set before those methods are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {

        public partial class SYSTEMDATCOMK4DATA : SYSTEMDATA
        {
            /// <summary>
            /// Calls the base reset first, then overwrites fields with values for this system type,
            /// including both MasterData entries and the unit enum and text pairs.
            /// </summary>
            public override void ToDefault()
            {
                // This must come first: the assignments below override anything the base reset set
                // for the same fields, and moving it later would undo them.
                base.ToDefault();

                PeriodaArchivuSekund = 360;
                AdresaBituChybaSite.Update(null);

                PlynarenskaHodina = 0;
                PocetZaznamuArchivuDen = 400;

                VztaznyTlak = 101.325F;
                VztaznaTeplota = 15F;
                BarometrickyTlak = 100F;
                CO2 = 0.18F;
                N2_H2 = 0.84F;
                Hutnota = 0.569F;
                SpalneTeplo = 35F;

                // Indices 0 and 1 are written directly, so MasterData must hold at least two
                // entries or these lines throw; both entries get identical settings.
                MasterData[0].AdresaVstBituOvlModemu.Update(null);
                MasterData[0].AdresaVystBituOvlModemu.Update(null);
                MasterData[1].AdresaVstBituOvlModemu.Update(null);
                MasterData[1].AdresaVystBituOvlModemu.Update(null);

                MasterData[0].RychlostRS232 = 6;
                MasterData[1].RychlostRS232 = 6;

                NejmensiPerioda = 1;
                JazykPristroje = 0;
                NazevStanice = ResourceString.GetString("SNazevStanice");

                MasterData[0].ModemInicializace = "AT E0 Q0 V1";
                MasterData[0].ModemVytoceni = "ATD ..";
                MasterData[0].ModemZaveseni = "ATH";
                MasterData[0].ModemPrikazovyRezim = "+++";
                MasterData[0].SpecialInicializace = "AT+CGDCONT=1,\"IP\",\"internet\"";
                MasterData[0].Heslo = "";
                MasterData[0].PIN = "";
                MasterData[1].ModemInicializace = "AT E0 Q0 V1";
                MasterData[1].ModemVytoceni = "ATD ..";
                MasterData[1].ModemZaveseni = "ATH";
                MasterData[1].ModemPrikazovyRezim = "+++";
                MasterData[1].SpecialInicializace = "AT+CGDCONT=1,\"IP\",\"internet\"";
                MasterData[1].Heslo = "";
                MasterData[1].PIN = "";

                // Each display text is looked up from the unit enum set just before it, so
                // changing a Typ…Jednotka value without its text would leave the pair out of step.
                TypTlakDefaultJednotka = Enums.UNIT.kPa;
                TlakDefaultJednotka = ResourceString.GetJednotky(TypTlakDefaultJednotka);
                TypTeplotaDefaultJednotka = Enums.UNIT.C;
                TeplotaDefaultJednotka = ResourceString.GetJednotky(TypTeplotaDefaultJednotka);
                TypSpalneTeploDefaultJednotka = Enums.UNIT.MJm3;
                SpalneTeploDefaultJednotka = ResourceString.GetJednotky(TypSpalneTeploDefaultJednotka);
                TypVyskaDefaultJednotka = Enums.UNIT.m;
                VyskaDefaultJednotka = ResourceString.GetJednotky(TypVyskaDefaultJednotka);

                ArchivFakturaceDen = 0x01;
                ArchivFakturaceMesic = 0x01;
                ArchivFakturacePerioda = 2;
                // The raw bytes are written one index at a time, so the array must be at least
                // five long.
                CasPrepnutiFakturaceRaw[0] = 0x00;
                CasPrepnutiFakturaceRaw[1] = 0xFF;
                CasPrepnutiFakturaceRaw[2] = 0x01;
                CasPrepnutiFakturaceRaw[3] = 0x01;
                CasPrepnutiFakturaceRaw[4] = 0xFF;
            }
        }



        /// <summary>
        /// Collects errors as Chyba entries in insertion order; every Add overload builds its entry
        /// through the three-argument overload.
        /// </summary>
        public class TreeErrorList
        {
            /// <summary>
            /// A struct, so First, Last and the list enumerator hand out copies; changing a copy
            /// does not change the stored entry.
            /// </summary>
            public struct Chyba
            {
                public string Message;
                public Enums.TYPEERRORCOMMUNICATION Error;
                public OBJEKTDATA velicina;

                public override string ToString()
                {
                    // Example: Message "x", Error ERROR_CHECK_PARAMETERS and a null velicina give
                    // "'x', Error=ERROR_CHECK_PARAMETERS, []".
                    return "'" + Message + "', Error=" + Error.ToString() + ", [" + velicina + "]";
                }
            }
            public List<Chyba> Chyby = new List<Chyba>();

            public override string ToString()
            {
                // Reports only the count and the first entry, such as "Count=3, " followed by the
                // first Chyba's text.
                if (Chyby.Count == 0) return "Without error";
                return "Count=" + Chyby.Count + ", " + Chyby[0];
            }
            public int Count => Chyby.Count;

            /// <summary>
            /// Returns just the message of the entry at that position; the index must be below
            /// Count.
            /// </summary>
            public string this[int key] => Chyby[key].Message;

            /// <summary>
            /// Assigns a new list instead of emptying the old one, so code still holding the
            /// previous Chyby list keeps its entries.
            /// </summary>
            public void Clear()
            {
                Chyby = new List<Chyba>();
            }

            /// <summary>
            /// LINQ First and Last throw InvalidOperationException when the list is empty, so check
            /// Count before calling them.
            /// </summary>
            public Chyba First()
            {
                return Chyby.First();
            }

            public Chyba Last()
            {
                return Chyby.Last();
            }

            public void Add(string _Message)
            {
                // A bare message is filed as a parameter check error, like one with a quantity.
                Add(_Message, Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, null);
            }

            public void Add(string _Message, OBJEKTDATA _velicina)
            {
                Add(_Message, Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, _velicina);
            }

            public void Add(string _Message, Enums.TYPEERRORCOMMUNICATION _Error)
            {
                Add(_Message, _Error, null);
            }

            /// <summary>
            /// The message text comes from ResourceString.CommError for the given error code.
            /// </summary>
            public void Add(Enums.TYPEERRORCOMMUNICATION _Error, OBJEKTDATA _velicina)
            {
                Add(ResourceString.CommError(_Error, null), _Error, _velicina);
            }

            /// <summary>
            /// If velicina is an OBJEKTCISLODATA, its Oznaceni is added in brackets: message "Out
            /// of range" with Oznaceni "A1" is stored as "Out of range [A1]". Any other object, or
            /// null, adds no suffix but is still stored in the entry.
            /// </summary>
            public void Add(string _Message, Enums.TYPEERRORCOMMUNICATION _Error, OBJEKTDATA _velicina)
            {
                string oznaceni = _velicina is OBJEKTCISLODATA ? " [" + ((OBJEKTCISLODATA)_velicina).Oznaceni + "]" : "";
                Chyby.Add(new Chyba() { Message = _Message + oznaceni, Error = _Error, velicina = _velicina });
            }

            /// <summary>
            /// Appends the other list's entries after the current ones, in their order; because
            /// Chyba is a struct, the entries are copied.
            /// </summary>
            public void Add(TreeErrorList ErrorList)
            {
                Chyby.AddRange(ErrorList.Chyby);
            }

            /// <summary>
            /// Gives one message per line; an empty list gives an empty string.
            /// </summary>
            public string ListMessages()
            {
                return string.Join(Environment.NewLine, Chyby.Select(t => t.Message));
            }
        }

        /// <summary>
        /// One tree node. Its Tag supplies the name, mark and level, and its Nodes hold the
        /// children in display order.
        /// </summary>
        public class TreeNodeStructure
        {
            public TreeNodeStructure() { }

            /// <summary>
            /// Sets only the back link; the caller must still add the node to the parent's Nodes,
            /// as UpdateSystemModem does.
            /// </summary>
            public TreeNodeStructure(TreeNodeStructure parent)
            {
                Parent = parent;
            }

            public OBJEKTDATA Tag;
            public TreeNodeStructure Parent;
            public List<TreeNodeStructure> Nodes = new List<TreeNodeStructure>();
            public TreeStructure ChildTreeStructure;

            /// <summary>
            /// Comes from the kind of Tag, not from how deep the node sits: 0 for no Tag or a
            /// system, 1 for real devices, VYPOCTY and STATISTIKA, and 2 for everything else.
            /// </summary>
            public int Level
            {
                get
                {

                    if (Tag == null) return 0;
                    if (Tag.Attrib.Systemy) return 0;
                    if (Tag.Attrib.SkutecnaZarizeni || Tag.Typ == Enums.TYP.VYPOCTY || Tag.Typ == Enums.TYP.STATISTIKA) return 1;
                    return 2;
                }
            }

            /// <summary>
            /// Only OBJEKTCISLODATA tags have a mark; null here tells Text to show the name alone.
            /// </summary>
            public string Mark
            {
                get
                {
                    if (Tag is OBJEKTCISLODATA)
                        return ((OBJEKTCISLODATA)Tag).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI_KONCOVKA_VSTUP, false);
                    return null;
                }
            }

            /// <summary>
            /// The type checks run in order and the first match wins; a null Tag or any other type
            /// gives an empty string.
            /// </summary>
            public string Name
            {
                get
                {
                    if (Tag is OBJEKTCISLODATA)
                        return ((OBJEKTCISLODATA)Tag).Nazev;
                    if (Tag is SYSTEMDATA)
                        return ((SYSTEMDATA)Tag).Nazev;
                    if (Tag is ZARIZENIDATA)
                        return ((ZARIZENIDATA)Tag).Nazev;
                    if (Tag is VYPOCTYDATA)
                        return ((VYPOCTYDATA)Tag).Nazev;
                    return "";
                }
            }

            /// <summary>
            /// Gives null without a Tag; otherwise the mark and name are joined by two spaces, so
            /// Mark "A1" and Name "Flow" give "A1  Flow".
            /// </summary>
            public string Text
            {
                get
                {
                    if (Tag == null) return null;
                    if (Mark != null)
                        return Mark + "  " + Name;
                    return Name;
                }
            }


            public override string ToString()
            {
                return "Count=" + Nodes?.Count + ", Level=" + Level + ", Mark=" + Mark + ", Name=" + Name + ", " + Tag;
            }

            /// <summary>
            /// Returns the descendants in depth-first order, without this node itself. The filter
            /// decides only whether a node is listed: the children of a rejected node are still
            /// visited and may be listed. A null filter accepts every node.
            /// </summary>
            public List<TreeNodeStructure> ListOfNodes(Func<TreeNodeStructure, bool> filter = null)
            {
                List<TreeNodeStructure> list = new List<TreeNodeStructure>();
                filter = filter ?? new Func<TreeNodeStructure, bool>(delegate (TreeNodeStructure velicina)
                {
                    return true;
                });
                foreach (TreeNodeStructure node in Nodes)
                {
                    if (filter(node))
                        list.Add(node);
                    list.AddRange(node.ListOfNodes(filter));
                }
                return list;
            }

            /// <summary>
            /// The filter receives node.Tag, which can be null; the default filter accepts null, so
            /// null entries can appear in the result.
            /// </summary>
            public List<OBJEKTDATA> ListOfAll(Func<OBJEKTDATA, bool> filter = null)
            {
                List<OBJEKTDATA> list = new List<OBJEKTDATA>();
                filter = filter ?? new Func<OBJEKTDATA, bool>(delegate (OBJEKTDATA velicina)
                {
                    return true;
                });
                foreach (TreeNodeStructure node in Nodes)
                {
                    if (filter(node.Tag))
                        list.Add(node.Tag);
                    list.AddRange(node.ListOfAll(filter));
                }
                return list;
            }

            /// <summary>
            /// Tags of other types are never listed, but their subtrees are still searched.
            /// </summary>
            public List<OBJEKTCISLODATA> ListOfVeliciny(Func<OBJEKTCISLODATA, bool> filter = null)
            {
                List<OBJEKTCISLODATA> list = new List<OBJEKTCISLODATA>();
                filter = filter ?? new Func<OBJEKTCISLODATA, bool>(delegate (OBJEKTCISLODATA velicina)
                {
                    return true;
                });
                foreach (TreeNodeStructure node in Nodes)
                {
                    if (node.Tag is OBJEKTCISLODATA && filter((OBJEKTCISLODATA)node.Tag))
                        list.Add((OBJEKTCISLODATA)node.Tag);
                    list.AddRange(node.ListOfVeliciny(filter));
                }
                return list;
            }

            /// <summary>
            /// StartPosition is shown as six uppercase hex digits, so 4660 becomes "0x001234, "
            /// followed by the Tag's text. Any node the filter accepts must have a non-null Tag.
            /// </summary>
            public List<string> ListOfAllOffset(Func<OBJEKTDATA, bool> filter = null)
            {
                List<string> list = new List<string>();
                filter = filter ?? new Func<OBJEKTDATA, bool>(delegate (OBJEKTDATA velicina)
                {
                    return true;
                });
                foreach (TreeNodeStructure node in Nodes)
                {
                    if (filter(node.Tag))
                        list.Add("0x" + node.Tag.StartPosition.ToString("X6") + ", " + node.Tag);
                    list.AddRange(node.ListOfAllOffset(filter));
                }
                return list;
            }

            /// <summary>
            /// Builds the whole filtered list, then returns its first entry in depth-first order,
            /// or null if nothing matches.
            /// </summary>
            public OBJEKTCISLODATA FindObjectCislo(Enums.TYP typ, byte cislo)
            {
                foreach (OBJEKTCISLODATA item in ListOfVeliciny((OBJEKTCISLODATA vel) => vel.Typ == typ && vel.Cislo == cislo))
                    return item;
                return null;
            }

            /// <summary>
            /// Only ANALOGDATA objects can match, because only they carry Vstup.
            /// </summary>
            public OBJEKTCISLODATA FindObjectVstup(Enums.TYP typ, byte vstup)
            {
                foreach (OBJEKTCISLODATA item in ListOfVeliciny((OBJEKTCISLODATA vel) => vel is ANALOGDATA && vel.Typ == typ && ((ANALOGDATA)vel).Vstup == vstup))
                    return item;
                return null;
            }

            /// <summary>
            /// True when any VELICINADATA below this node has Bit_VelicinaMetrolog set and is not
            /// one of the three tariff counter types.
            /// </summary>
            public bool MaZakladniVelicinu()
            {
                foreach (VELICINADATA vel in ListOfAll((OBJEKTDATA t) => t is VELICINADATA))
                    if (vel.Bit_VelicinaMetrolog && !Enums.In(vel.Typ, Enums.TYP.CITACTARIF, Enums.TYP.CITACPREPTARIF, Enums.TYP.CITACTARIFDOUBLE))
                        return true;
                return false;
            }


            /// <summary>
            /// First refreshes the owner's occupancy record for this device, then takes the start
            /// index and count for Typ from AttribZarizeni. Types without a case, such as
            /// CITACPREP, leave the count at 0, so nothing is found unless Vstup is given. Example:
            /// ANALOG with AnalVstupOd 2 and PocetAnalVstup 4 checks inputs 2 to 5 and returns the
            /// first one VstupVyhovuje accepts, or -1.
            /// </summary>
            public int JeVolnyVstup(Enums.TYP Typ, int Vstup)
            {
                int pocetVstupu = 0, indexVstupu = 0;
                Tag.OwnerTreeStructure.ZjistiObsazeniVstupu(Tag);
                switch (Typ)
                {
                    case Enums.TYP.ANALOG:
                        pocetVstupu = Tag.AttribZarizeni.PocetAnalVstup;
                        indexVstupu = Tag.AttribZarizeni.AnalVstupOd;
                        break;
                    case Enums.TYP.ANALOGVYSTUP:
                        pocetVstupu = Tag.AttribZarizeni.PocetAnalVystup;
                        indexVstupu = Tag.AttribZarizeni.AnalVystupOd;
                        break;
                    case Enums.TYP.BINSTAV:
                        pocetVstupu = Tag.AttribZarizeni.PocetBinVstup;
                        indexVstupu = Tag.AttribZarizeni.BinVstupOd;
                        break;
                    case Enums.TYP.BINARVYSTUP:
                        pocetVstupu = Tag.AttribZarizeni.PocetBinVystup;
                        indexVstupu = Tag.AttribZarizeni.BinVystupOd;
                        break;
                    case Enums.TYP.CITAC:
                    case Enums.TYP.CITACDOUBLE:
                        pocetVstupu = Tag.AttribZarizeni.PocetImpVstup;
                        indexVstupu = Tag.AttribZarizeni.ImpVstupOd;
                        break;
                    case Enums.TYP.PRUTOK:
                        pocetVstupu = Tag.AttribZarizeni.PocetPrut;
                        indexVstupu = 0;
                        break;
                    case Enums.TYP.IMPULSVYSTUP:
                        pocetVstupu = Tag.AttribZarizeni.PocetImpVystup;
                        indexVstupu = Tag.AttribZarizeni.ImpVystupOd;
                        break;
                    case Enums.TYP.CITACPREP:
                        break;
                }
                // An explicit Vstup replaces the range with that single index.
                if (Vstup != -1)
                {
                    pocetVstupu = 1;
                    indexVstupu = Vstup;
                }
                for (int i = indexVstupu; i < indexVstupu + pocetVstupu; i++)
                {
                    // The result is cast to byte, so a found input is returned in the range 0 to
                    // 255.
                    if (Tag.OwnerTreeStructure.VstupVyhovuje((byte)i, Typ, Tag.Typ))
                        return (byte)i;
                }
                return -1;
            }

            /// <summary>
            /// True only for an explicit input that JeVolnyVstup returns unchanged, and only while
            /// the owner still allows another quantity of this type. With vstup -1 the other checks
            /// are skipped.
            /// </summary>
            public bool JeVolnyVstupDefault(Enums.TYP typ, int vstup)
            {
                return vstup != -1 && JeVolnyVstup(typ, vstup) == vstup && Tag.OwnerTreeStructure.JePocetVelicinMensiNezMax(typ);
            }

            public List<AvailableTyp> ListAvailableVelicina(Enums.MENU skupina)
            {
                return Tag.OwnerTreeStructure.ListAvailableVelicina(Tag, skupina);
            }

            /// <summary>
            /// The default Vstup 0xFF is passed through as it is; the new object's parent is this
            /// node's Tag.
            /// </summary>
            public OBJEKTDATA Add(Enums.TYP Typ, byte Vstup = 0xFF)
            {
                return Tag.OwnerTreeStructure.Add(Typ, Vstup, this.Tag);
            }

            public bool Remove(OBJEKTDATA velicina)
            {
                return Tag.OwnerTreeStructure.Remove(velicina);
            }
        }

        public partial class TreeStructure
        {
            public SYSTEMDATAKONST ConstParam;
            public STRKTPARAMETRU StrktParametru;
            /// <summary>
            /// The top-level nodes; the code here reads the first one as the system node.
            /// </summary>
            public List<TreeNodeStructure> Nodes = new List<TreeNodeStructure>();
            /// <summary>
            /// A separate error list that holds warnings for this tree.
            /// </summary>
            public TreeErrorList ListWarning = new TreeErrorList();

            /// <summary>
            /// Returns the first top-level Tag only if it is a SYSTEMDATA; gives null for an empty
            /// tree, a missing Tag or any other type.
            /// </summary>
            public SYSTEMDATA SystemData
            {
                get
                {
                    if (Nodes.Count == 0 || Nodes?[0].Tag == null || !(Nodes?[0].Tag is SYSTEMDATA))
                        return null;
                    return (SYSTEMDATA)Nodes?[0].Tag;
                }
            }

            /// <summary>
            /// Collects element 1 of every value in Constants.TYPHWPrevody as hardware types, so
            /// each value needs at least two elements. It then returns the first device in
            /// depth-first order whose Typ is one of them, or null.
            /// </summary>
            public ZARIZENIDATA ZarizeniHW
            {
                get
                {
                    List<Enums.TYP> HWtype = new List<Enums.TYP>();
                    foreach (var item in Constants.TYPHWPrevody)
                    {
                        HWtype.Add(item.Value[1]);
                    }
                    foreach (ZARIZENIDATA item in ListOfZarizeni(delegate (ZARIZENIDATA t) { return HWtype.Contains(t.Typ); }))
                    {
                        return item;
                    }
                    return null;
                }
            }

            public VYPOCTYDATA Vypocty
            {
                get
                {
                    // The cast gives null when nothing is found, but throws InvalidCastException
                    // if the object found is not a VYPOCTYDATA.
                    OBJEKTDATA objektDATA = this.FindObjectTyp(Enums.TYP.VYPOCTY);
                    return (VYPOCTYDATA)objektDATA;
                }
            }

            public VYPOCTYDATA Statistika
            {
                get
                {
                    // STATISTIKA is also cast to VYPOCTYDATA, so the same cast rule applies here.
                    OBJEKTDATA objektDATA = this.FindObjectTyp(Enums.TYP.STATISTIKA);
                    return (VYPOCTYDATA)objektDATA;
                }
            }

            public TreeStructure() { }

            public TreeStructure(Enums.TYP typ, byte varianta)
            {
                CreateSystemData(typ, 0);
            }

            public TreeStructure(System.IO.MemoryStream paramKonstStream)
            {
                Deserialize(paramKonstStream);
            }            

            public TreeStructure(System.IO.MemoryStream paramStream, SYSTEMDATAKONST constParam)
            {
                Deserialize(paramStream, constParam);
            }

            /// <summary>
            /// Reads the whole file into memory and deserializes it the same way as the one-stream
            /// constructor.
            /// </summary>
            public TreeStructure(string filename)
            {
                var bytes = System.IO.File.ReadAllBytes(filename);
                Deserialize(new System.IO.MemoryStream(bytes));
            }

            public Dictionary<Enums.TYP, byte> PocetTypuVelicin = new Dictionary<Enums.TYP, byte>();
            public Dictionary<Enums.TYP, byte[]> ObsazeniCisel = new Dictionary<Enums.TYP, byte[]>();
            public ObsazeniVst Obsazeni = new ObsazeniVst();

            public override string ToString()
            {
                return ConstParam?.ToString() + ", " + StrktParametru?.ToString();
            }

            /// <summary>
            /// Makes the level arrays of StrktParametru match the visible quantities under each
            /// child of the system node; it does nothing without StrktParametru. Uroven1 gets one
            /// entry per child of Nodes[0], so Nodes must not be empty. Example: two children with
            /// 3 and 5 visible quantities give Uroven1 length 2 and Uroven2 length 8, and set
            /// ZpetneOdkazy.Count and PoradiZobrazeni.Count to 8.
            /// </summary>
            public void Align()
            {
                if (StrktParametru == null) return;

                StrktParametru.Align();

                // Array.Resize keeps existing entries up to the new length and drops the rest;
                // added slots start as null and are filled in below.
                Array.Resize(ref StrktParametru.Uroven1, Nodes[0].Nodes.Count);
                for (int i = 0; i < StrktParametru.Uroven1.Length; i++)
                {
                    if (StrktParametru.Uroven1[i] == null)
                        StrktParametru.Uroven1[i] = new UROVEN1();
                    StrktParametru.Uroven1[i].AdresaBase = StrktParametru.Hlavicka.AdresaDat;
                    // Hidden quantities are not counted, and the count is stored as a byte.
                    StrktParametru.Uroven1[i].PocetVelicin = (byte)(Nodes[0].Nodes[i].ListOfVeliciny(delegate (OBJEKTCISLODATA t)
                    {
                        return !t.Hidden;
                    })).Count;
                }

                Array.Resize(ref StrktParametru.Uroven2, StrktParametru.Uroven1.Sum(uroven => uroven.PocetVelicin));
                for (var i = 0; i < StrktParametru.Uroven2.Length; i++)
                {
                    if (StrktParametru.Uroven2[i] == null)
                        StrktParametru.Uroven2[i] = new UROVEN2();
                    StrktParametru.Uroven2[i].AdresaBase = StrktParametru.Hlavicka.AdresaDat;
                }

                StrktParametru.ZpetneOdkazy.Count = StrktParametru.Uroven1.Sum(uroven => uroven.PocetVelicin);
                StrktParametru.PoradiZobrazeni.Count = StrktParametru.Uroven1.Sum(uroven => uroven.PocetVelicin);
            }

            /// <summary>
            /// Runs only for the listed system types. It first makes sure a VYPOCTY object exists
            /// by adding one under the system node, then appends a new MODEMSYSTEMDATA node under
            /// it. For SYSTEMDATCOMK4DATA a second node with Port 1 is appended. Each call appends
            /// new nodes and does not remove ones added earlier.
            /// </summary>
            public void UpdateSystemModem()
            {
                if (!Enums.In(SystemData.Typ, Enums.TYP.SYSTEMDATCOMRTU, Enums.TYP.SYSTEMELCOR2, Enums.TYP.SYSTEMDATCOM2, Enums.TYP.SYSTEMSIO, Enums.TYP.SYSTEMDATCOMAMR2, Enums.TYP.SYSTEMDATCOMK4, Enums.TYP.SYSTEMMELCOR2, Enums.TYP.SYSTEMMAXELCOR2, Enums.TYP.SYSTEMNANOELCOR, Enums.TYP.SYSTEMPICOELCOR, Enums.TYP.SYSTEMPICODATCOM))
                    return;
                if (Vypocty == null)
                    Nodes[0].Add(Enums.TYP.VYPOCTY, 0xFF);
                TreeNodeStructure treeNodeStructure = new TreeNodeStructure();
                treeNodeStructure.Tag = new MODEMSYSTEMDATA(new System.IO.MemoryStream(), Vypocty, this);
                // Both back links are set by hand because node methods work through
                // Tag.OwnerTreeStructure, and the Tag must be able to find its own node.
                treeNodeStructure.Tag.OwnerTreeStructure = this;
                treeNodeStructure.Tag.OwnerTreeNodeStructure = treeNodeStructure;
                // Parent is set and the node is added to Vypocty's node separately; the
                // constructor call above does neither.
                treeNodeStructure.Parent = Vypocty.OwnerTreeNodeStructure;
                Vypocty.OwnerTreeNodeStructure.Nodes.Add(treeNodeStructure);
                if (SystemData is SYSTEMDATCOMK4DATA)
                {
                    treeNodeStructure = new TreeNodeStructure();
                    treeNodeStructure.Tag = new MODEMSYSTEMDATA(new System.IO.MemoryStream(), Vypocty, this);
                    treeNodeStructure.Tag.OwnerTreeStructure = this;
                    treeNodeStructure.Tag.OwnerTreeNodeStructure = treeNodeStructure;
                    treeNodeStructure.Parent = Vypocty.OwnerTreeNodeStructure;
                    ((MODEMSYSTEMDATA)treeNodeStructure.Tag).Port = 1;
                    ((MODEMSYSTEMDATA)treeNodeStructure.Tag).Deserialize(new System.IO.MemoryStream());
                    Vypocty.OwnerTreeNodeStructure.Nodes.Add(treeNodeStructure);
                }
            }

            /// <summary>
            /// Makes sure Nodes[0] holds a SYSTEMDATA, adding an empty node if the tree has none. A
            /// Tag of any other type in Nodes[0] is replaced too, because SystemData returns null
            /// for it; the node's children are kept.
            /// </summary>
            public void SafeSystemData()
            {
                if (SystemData == null)
                {
                    if (Nodes.Count == 0)
                        Nodes.Add(new TreeNodeStructure());
                    Nodes[0].Tag = new SYSTEMDATA();
                }
            }

            /// <summary>
            /// True unless some KOEFPREP quantity with Cislo 1 has Bit_VelicinaMetrolog set, so it
            /// is also true when there is no such quantity.
            /// </summary>
            public bool JednoKanal()
            {
                bool flag = true;
                foreach (KOEFPREPDATA item in ListOfVeliciny((OBJEKTCISLODATA t) => t.Typ == Enums.TYP.KOEFPREP && t.Cislo == 1))
                {
                    if (item.Bit_VelicinaMetrolog)
                        flag = false;
                }
                return flag;
            }

            /// <summary>
            /// Diagnostic objects are rebuilt only when JednoKanal holds; otherwise nothing is
            /// changed.
            /// </summary>
            public void UpdateDiagnostika()
            {
                if (JednoKanal())
                {
                    foreach (OBJEKTCISLODATA item in ListOfVeliciny((OBJEKTCISLODATA t) => t.Typ == Enums.TYP.DIAGNOSTIKA))
                    {
                        ((DIAGNOSTIKADATA)item).RebuildState(true);
                    }
                }
            }

            /// <summary>
            /// Calls Serialize on each object whose Hidden flag is set, in depth-first order.
            /// </summary>
            public void SerializeHidden()
            {
                foreach (OBJEKTDATA item in ListOfAll(delegate (OBJEKTDATA t)
                {
                    return t.Hidden;
                }))
                {
                    item.Serialize();
                }
            }

            /// <summary>
            /// Works like the node version, but also lists the top-level nodes themselves.
            /// </summary>
            public List<TreeNodeStructure> ListOfNodes(Func<TreeNodeStructure, bool> filter = null)
            {
                List<TreeNodeStructure> list = new List<TreeNodeStructure>();
                filter = filter ?? new Func<TreeNodeStructure, bool>(delegate (TreeNodeStructure velicina)
                {
                    return true;
                });
                foreach (TreeNodeStructure node in Nodes)
                {
                    if (filter(node))
                        list.Add(node);
                    list.AddRange(node.ListOfNodes(filter));
                }
                return list;
            }

            public List<OBJEKTDATA> ListOfAll(Func<OBJEKTDATA, bool> filter = null)
            {
                List<OBJEKTDATA> list = new List<OBJEKTDATA>();
                filter = filter ?? new Func<OBJEKTDATA, bool>(delegate (OBJEKTDATA velicina)
                {
                    return true;
                });
                foreach (TreeNodeStructure node in Nodes)
                {
                    if (filter(node.Tag))
                        list.Add(node.Tag);
                    list.AddRange(node.ListOfAll(filter));
                }
                return list;
            }

            /// <summary>
            /// No default filter is needed here: a null filter is passed down and each node
            /// replaces it with one that accepts every quantity.
            /// </summary>
            public List<OBJEKTCISLODATA> ListOfVeliciny(Func<OBJEKTCISLODATA, bool> filter = null)
            {
                List<OBJEKTCISLODATA> list = new List<OBJEKTCISLODATA>();
                foreach (TreeNodeStructure node in Nodes)
                {
                    list.AddRange(node.ListOfVeliciny(filter));
                }
                return list;
            }

            public List<ZARIZENIDATA> ListOfZarizeni(Func<ZARIZENIDATA, bool> filter = null)
            {
                List<ZARIZENIDATA> list = new List<ZARIZENIDATA>();
                filter = filter ?? ((Func<ZARIZENIDATA, bool>)(zarizeni => true));
                // Walks every object in the tree, so devices nested at any depth are found, in
                // depth-first order.
                foreach (OBJEKTDATA item in ListOfAll(null))
                {
                    if (item is ZARIZENIDATA && filter((ZARIZENIDATA)item))
                        list.Add((ZARIZENIDATA)item);
                }
                return list;
            }

            public List<string> ListOfAllOffset(Func<OBJEKTDATA, bool> filter = null)
            {
                List<string> list = new List<string>();
                filter = filter ?? new Func<OBJEKTDATA, bool>(delegate (OBJEKTDATA velicina)
                {
                    return true;
                });
                foreach (TreeNodeStructure node in Nodes)
                {
                    if (filter(node.Tag))
                        list.Add("0x" + node.Tag.StartPosition.ToString("X6") + ", " + node.Tag);
                    list.AddRange(node.ListOfAllOffset(filter));
                }
                return list;
            }

            /// <summary>
            /// Builds the full filtered list just to test whether it is empty; a null filter gives
            /// true for any tree that has a node.
            /// </summary>
            public bool Contains(Func<OBJEKTDATA, bool> filter = null)
            {
                return ListOfAll(filter).Count > 0;
            }

            /// <summary>
            /// Looks up one object per back reference, in the order the back references are stored.
            /// </summary>
            public List<OBJEKTCISLODATA> ListOfZpetneOdkazy()
            {
                List<OBJEKTCISLODATA> list = new List<OBJEKTCISLODATA>();
                foreach (ZPETNEODKAZY.ZPETNEODKAZYNODE odkaz in StrktParametru.ZpetneOdkazy.Odkazy)
                {
                    list.Add(FindObjectTypCislo(odkaz.Typ, odkaz.Cislo));
                }
                return list;
            }

            /// <summary>
            /// XmlSerializer leaves this field out when it serializes the tree.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public object listView;
            public TreeNodeStructure SelectedNode;
            public OBJEKTDATA FlashForWrite;
        }
    }
}
