/*
 * Reads, searches and writes a parameter tree: a root system node, one child node per device, and
 * under each device its quantity objects. Deserialize splits the binary image into parameter and
 * constant parts, builds the tree from the level 1 and level 2 address tables in StrktParametru,
 * and then resolves links between objects. Serialize runs the other way: it writes the header,
 * system data, devices and visible quantities, then rebuilds the back-link and display-order
 * tables and rewrites the header with CRC. The Find methods scan the lists produced by ListOfAll,
 * ListOfVeliciny and ListOfZarizeni and return the first match or null.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>Vrátí frontu odkazů podle filtru - např neuvxnané</summary>
            public Queue<OBJEKTCISLODATA> QueueZpetneOdkazy(Func<OBJEKTCISLODATA, bool> filter = null)
            {
                // With no filter every back-link is queued in the order ListOfZpetneOdkazy returns
                // them; otherwise only those the predicate accepts are queued, in that same order.
                if (filter == null)
                {
                    return new Queue<OBJEKTCISLODATA>(ListOfZpetneOdkazy());
                }

                return new Queue<OBJEKTCISLODATA>(ListOfZpetneOdkazy().Where(filter));
            }

            /// <summary>Vrátí seznam odkazů v pořadí zobrazení</summary>
            public List<OBJEKTCISLODATA> ListOfPoradiZobrazeni()
            {
                List<OBJEKTCISLODATA> data = ListOfZpetneOdkazy();
                List<OBJEKTCISLODATA> result = new List<OBJEKTCISLODATA>();

                // Each display-order entry's Poradi is an index into the back-link list, so an
                // entry whose Poradi is out of range for that list throws here.
                foreach (PARAM.PORADIZOBRAZENI.PORADIZOBRAZENINODE o in StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni)
                {
                    result.Add(data[o.Poradi]);
                }

                return result;
            }

            // funkce najde systemové zaøízení podle poskytnutého HW a FW
            // ************************************************************
            public ZARIZENIDATA FindModule(TYPSW TypFW)
            {
                // Several firmware types share one device type: both indexers map to INDEXER, and
                // both AI and AI4 map to AI_ELCOR3.
                Dictionary<TYPSW, Enums.TYP> prevodT = new Dictionary<TYPSW, Enums.TYP>{
                        { TYPSW.TypSW_HF,Enums.TYP.ENCODER_HF},
                        { TYPSW.TypSW_Indexer0,Enums.TYP.INDEXER},
                        { TYPSW.TypSW_Indexer1,Enums.TYP.INDEXER},
                        { TYPSW.TypSW_EncoderSCR3,Enums.TYP.ENCODER_SCR3},
                        { TYPSW.TypSW_EncoderNAMUR3,Enums.TYP.ENCODER_NAMUR3},
                        { TYPSW.TypSW_SRM,Enums.TYP.SRM},
                        { TYPSW.TypSW_EXT1,Enums.TYP.EXT1},
                        { TYPSW.TypSW_AI,Enums.TYP.AI_ELCOR3},
                        { TYPSW.TypSW_AO,Enums.TYP.AO_ELCOR3},
                        { TYPSW.TypSW_AI4,Enums.TYP.AI_ELCOR3},
                        { TYPSW.TypSW_TMR, Enums.TYP.TMR},
                        { TYPSW.TypSW_EXT2, Enums.TYP.EXT2}
                };

                // A firmware type missing from the map yields null. Otherwise the first device of
                // the mapped type is returned, or null if there is none.
                if (prevodT.ContainsKey(TypFW))
                {
                    return FindZarizeni(prevodT[TypFW]);
                }
                return null;
            }

            // funkce najde parametr podle zadaneho typu a èísla
            // **************************************************************
            public OBJEKTCISLODATA FindObjectTypCislo(Enums.TYP typ, byte cislo)
            {
                // Returns the first quantity whose type and number both match, in ListOfVeliciny
                // order, or null.
                foreach (PARAM.OBJEKTCISLODATA o in ListOfVeliciny(vel => vel.Typ == typ && vel.Cislo == cislo))
                {
                    return o;
                }

                return null;
            }

            // funkce, jejiž výstupem je nalezená hodnota na základì adresy Typ a èíslo - funkce vrací vždy nenulový parametr, i kdy není nalezen
            // ************************************************************
            public OBJEKTCISLODATA FindObjectTypCisloOrDefault(Enums.TYP typ, byte cislo)
            {
                foreach (PARAM.OBJEKTCISLODATA o in ListOfVeliciny(vel => vel.Typ == typ && vel.Cislo == cislo))
                {
                    return o;
                }

                // When nothing matches, a new object is obtained from Add with number 255 and no
                // parent, and its number is then set to the requested one, so the caller never
                // gets null.
                OBJEKTCISLODATA result = (OBJEKTCISLODATA)Add(typ, 255, null);
                result.Cislo = cislo;
                return result;
            }

            // funkce najde parametr podle zadaného typu (zøizuje dodateèný objekt - krom základního i doplòkový, null pokud není nalezen
            // ************************************************************
            public OBJEKTDATA FindTyp(Enums.TYP typ)
            {
                // Matches any object of the type, including number-carrying ones, and returns the
                // first found by ListOfAll.
                foreach (PARAM.OBJEKTDATA o in ListOfAll(vel => vel.Typ == typ))
                {
                    return o;
                }

                return null;
            }

            // funkce najde parametr podle zadaného typu (zøizuje pouze základní objekt - bez doplòkového) null pokud není nalezen
            // ************************************************************
            public OBJEKTDATA FindObjectTyp(Enums.TYP typ)
            {
                // Number-carrying objects (OBJEKTCISLODATA) are excluded, so only objects without
                // a number can match.
                foreach (PARAM.OBJEKTDATA o in ListOfAll(vel => vel.Typ == typ && (vel is OBJEKTCISLODATA) == false))
                {
                    return o;
                }

                return null;
            }

            // funkce, jejiž výstupem je nalezená hodnota na základì adresy Typ a èíslo - funkce vrací pouze pokud je nalezen základní objekt - null pokud není nalezen
            // ************************************************************
            public OBJEKTCISLODATA FindObjectZakladniTypCislo(Enums.TYP typ, byte cislo)
            {
                List<OBJEKTCISLODATA> data = ListOfVeliciny(vel => vel.Typ == typ && vel.Cislo == cislo);

                // An exact type-and-number match wins. Only when there is none are the base types
                // tried.
                if (data.Count > 0)
                {
                    return data[0];
                }

                data = ListOfVeliciny(vel => vel.Cislo == cislo);

                Enums.TYP[] typy = new Enums.TYP[] { typ };

                // If ZakladneTypy has no entry for the type, the candidate list holds only the
                // type itself, which already failed the exact search above, so the method returns
                // null.
                if (Constants.ZakladneTypy.ContainsKey(typ))
                {
                    typy = Constants.ZakladneTypy[typ];
                }

                // Keeps objects with the requested number whose type is among the base types. For
                // example, a request for type T and number 3, where T maps to {B1, B2}, returns
                // the first quantity numbered 3 of type B1 or B2.
                List<OBJEKTCISLODATA> dataZakladniObjects = data.Where(vel => Enums.In(vel.Typ, typy)).ToList();

                if (dataZakladniObjects.Count > 0)
                {
                    return dataZakladniObjects[0];
                }

                return null;
            }

            // funkce najde parametr podle IDVDatabazi
            // ************************************************************
            public OBJEKTCISLODATA FindIDVDatabazi(ushort IDVDatabazi)
            {
                foreach (PARAM.OBJEKTCISLODATA o in ListOfVeliciny())
                {
                    // Only VELICINADATA objects carry IDVDatabazi; other number-carrying objects
                    // are skipped.
                    if ((o is VELICINADATA) && ((VELICINADATA)o).IDVDatabazi == IDVDatabazi)
                    {
                        return o;
                    }
                }

                return null;
            }

            // funkce najde parametr podle zadané adresy - pøepoèítává v pøípadì potøeby dynamickou adresu na statickou
            // ************************************************************
            public OBJEKTDATA FindObjectAdresa(uint adresa)
            {
                // Addresses strictly above the data base address are treated as dynamic and made
                // relative. For example, with AdresaDat 0x1000, address 0x1020 becomes 0x20. An
                // address equal to AdresaDat is left unchanged.
                if (adresa > StrktParametru.Hlavicka.AdresaDat)
                {
                    adresa -= StrktParametru.Hlavicka.AdresaDat;
                }

                foreach (PARAM.OBJEKTDATA o in ListOfAll())
                {
                    // The compared value is the StartPosition recorded when the object was last
                    // read or serialized.
                    if (o.StartPosition == adresa)
                    {
                        return o;
                    }
                }

                return null;
            }

            // funkce najde parametr podle zadaného typu, adresy a portu
            // ************************************************************
            public ZARIZENIDATA FindZarizeni(Enums.TYP typ, byte adresa, Enums.ZARIZENIPORT port)
            {
                foreach (PARAM.ZARIZENIDATA z in ListOfZarizeni())
                {
                    // All three of type, address and port must match. The first such device is
                    // returned.
                    if (z.Typ == typ && z.Adresa == adresa && z.Bit_PORT == port)
                    {
                        return z;
                    }
                }

                return null;
            }

            // ************************************************************
            public ZARIZENIDATA FindZarizeni(Enums.TYP typ)
            {
                foreach (PARAM.ZARIZENIDATA z in ListOfZarizeni())
                {
                    // Returns the first device of the type regardless of address or port.
                    if (z.Typ == typ)
                    {
                        return z;
                    }
                }

                return null;
            }

            // funkce najde aktuální systémové kódování podle jazyka uloženého v parametrech
            // ************************************************************
            public Encoding DeviceEncoding()
            {
                // Table entry 1 is the fallback code page, used when the stored device language
                // index falls outside the table.
                Encoding result = Encoding.GetEncoding(Constants.PrevodJazykaPristrojeNaKodovouStranku[1]);

                if (SystemData.JazykPristroje < Constants.PrevodJazykaPristrojeNaKodovouStranku.Length)
                {
                    result = Encoding.GetEncoding(Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)SystemData.JazykPristroje]);
                }

                return result;
            }

            // funkce najde ParentNode daného objektu o úroveò výš. Pomocný parametr je Level, 1=spoleèní parent, 0=Master parent
            // ************************************************************
            public TreeNodeStructure FindParentNode(PARAM.OBJEKTDATA obj, int Level)
            {
                // Only the direct children of the root are searched. The object matches if it is
                // that device node itself or one of its direct children. The root object is never
                // matched and yields null.
                foreach (PARAM.TreeNodeStructure parentItem in Nodes[0].Nodes)
                {
                    // Level 0 returns the root node and level 1 the device node. For any other
                    // level the loop goes on to later devices and the method returns null.
                    if (parentItem.Nodes.Any(n => ((EntityFabric)n.Tag == obj)) || (EntityFabric)parentItem.Tag == obj)
                    {
                        if (Level == 0)
                        {
                            return Nodes[0];
                        }
                        else if (Level == 1)
                        {
                            return parentItem;
                        }
                    }
                }

                return null;
            }

            /// <summary>
            /// Splits a combined buffer at an offset stored little-endian in its first two bytes.
            /// For example, bytes 0x10, 0x02 give 0x10 + 2*256 = 528: the parameter stream covers
            /// buffer bytes 0 to 527 and the constant stream the remaining bytes. Returns the size
            /// read from the parameter stream.
            /// </summary>
            public long Deserialize(MemoryStream paramKonstStream)
            {
                // offset konstantních parametrù v prvních dvou bajtech
                long offSetPosition = paramKonstStream.ReadByte() + (ushort)paramKonstStream.ReadByte() * 256;

                MemoryStream paramStream = new MemoryStream(paramKonstStream.ToArray(), 0, (int)offSetPosition);

                MemoryStream constParamStream = new MemoryStream(paramKonstStream.ToArray(), (int)(offSetPosition), (int)(paramKonstStream.Length - offSetPosition));

                return Deserialize(paramStream, constParamStream);
            }

            /// <summary>Deserializuje parametry z paràametru paramStream</summary>
            /// 
            /// <param name="paramStream">paramStream musí být v poèáteèní pozici</param>
            /// <param name="constParamStream">musí být v poèáteèní pozici</param>
            public long Deserialize(MemoryStream paramStream, MemoryStream constParamStream)
            {
                // Builds the constant parameters from their stream before the tree is deserialized
                // against them.
                return Deserialize(paramStream, new SYSTEMDATAKONST(constParamStream));
            }

            /// <summary>Deserializuje parametry z paràametru paramStream</summary>
            /// 
            /// <param name="paramStream">paramStream musí být v poèáteèní pozici</param>
            /// <param name="ConstParamStream">ConstParamStream musí být v poèáteèní pozici</param>
            public long Deserialize(MemoryStream paramStream, SYSTEMDATAKONST ConstParamStream)
            {
                // The constants must be stored before STRKTPARAMETRU is constructed, because they
                // are passed to its constructor.
                ConstParam = ConstParamStream;
                // naplnìní datové struktury        *******************        
                StrktParametru = new STRKTPARAMETRU(paramStream, false, ConstParam);

                // naplnìní stromu         ***********************************
                SelectedNode = null;
                // The tree is rebuilt from scratch, so any nodes loaded earlier and any selection
                // are discarded.
                Nodes = new List<TreeNodeStructure>();
                Nodes.Add(new TreeNodeStructure());

                // The root system object is read from the stream's current position, directly
                // after the structure tables, and has no parent.
                Nodes[0].Tag = AddRaw(paramStream, null);

                // Runs after the root object is read and before devices are added. Devices below
                // receive SystemData as their parent.
                SafeSystemData();

                // A running index into the level 2 table shared by all devices. Each device's
                // quantities occupy the next PocetVelicin consecutive entries.
                int adresaVelicin = 0;
                for (int index = 0; index < StrktParametru.Uroven0.PocetZarizeni; index++)
                {
                    TreeNodeStructure nodeParent = new TreeNodeStructure(Nodes[0]);

                    try
                    {
                        // Each device is read from the data address recorded for it in the level 1
                        // table, so the order of objects in the stream does not matter.
                        paramStream.Position = StrktParametru.Uroven1[index].AdresaDat;
                        nodeParent.Tag = AddRaw(paramStream, SystemData);

                        // Quantities are read only for a device that loaded. When AddRaw returns
                        // null, the device and its quantities are skipped.
                        if (nodeParent.Tag != null)
                        {
                            nodeParent.Tag.OwnerTreeStructure = this;
                            nodeParent.Tag.OwnerTreeNodeStructure = nodeParent;

                            for (int i = 0; i < StrktParametru.Uroven1[index].PocetVelicin; i++)
                            {
                                TreeNodeStructure nodeChild = new TreeNodeStructure(nodeParent);

                                try
                                {
                                    paramStream.Position = StrktParametru.Uroven2[adresaVelicin].AdresaDat;
                                    nodeChild.Tag = AddRaw(paramStream, nodeParent.Tag);

                                    if (nodeChild.Tag != null)
                                    {
                                        nodeChild.Tag.OwnerTreeStructure = this;
                                        nodeChild.Tag.OwnerTreeNodeStructure = nodeChild;
                                    }
                                }
                                finally
                                {
                                    // The counter moves on inside finally, so it advances past
                                    // every quantity slot of a loaded device even if AddRaw
                                    // returns null for it. A node is attached only when its object
                                    // exists, including when an exception is passing through.
                                    adresaVelicin++;

                                    if (nodeChild.Tag != null)
                                    {
                                        nodeParent.Nodes.Add(nodeChild);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The device node joins the root only when its object was created, even if
                        // reading its quantities threw.
                        if (nodeParent.Tag != null)
                        {
                            Nodes[0].Nodes.Add(nodeParent);
                        }
                    }
                }

                // Object links are stored either as type-and-number pairs or as data addresses,
                // and the header flag decides which resolver turns them into object references.
                if (StrktParametru.Hlavicka.VazbyNejsouAdresy)
                {
                    TypCisloDoOBJEKTDATA();
                }
                else
                {
                    AdresaDatDoOBJEKTDATA();
                }

                UpdateSystemModem();
                UpdateDiagnostika();

                // The flag is set after loading so the in-memory state matches the one Serialize
                // leaves behind at its end.
                StrktParametru.Hlavicka.VazbyNejsouAdresy = true;

                // vrátí velikost naèteného bufferu
                return paramStream.Position;
            }

            //  funkce vytvoøí binární data ze struktury
            // ************************************************************
            public MemoryStream Serialize()
            {
                MemoryStream memStream = new MemoryStream();
                // Writes into a new stream. Its position is reset to 0 on return.
                return Serialize(memStream);
            }

            //  funkce vytvoøí binární data ze struktury
            // ************************************************************
            public MemoryStream Serialize(MemoryStream memStream)
            {
                // zajistí zarovnání všech velièin
                Align();

                //  obnoví pùvodní skrytost velièin pro serializaci
                SerializeHidden();

                // Runs after alignment and restoring hidden flags, and before anything is written,
                // so the written data reflects the rebuilt state.
                RebuildOperaceSBinarnimArchivem();

                // naplní velièiny
                StrktParametru.Hlavicka.AdresaDat = ConstParam.OffsetAdresy;
                // For writing, links must be addresses. The flag is switched back to true at the
                // end of this method.
                StrktParametru.Hlavicka.VazbyNejsouAdresy = false;
                StrktParametru.ConstParam = ConstParam;

                // This first pass writes the structure tables with their current contents, mainly
                // to reserve space. They are rewritten at position 0 once the addresses are known.
                StrktParametru.Serialize(memStream);

                // naplní SystemData
                SystemData.Serialize(memStream);

                // pøevede zpìtné odkazy v objektech na adresy a tím se zajistí správný postup pøi ukládání 
                OBJEKTDATADoAdresaDat();

                // adresa prvního záznamu velièin
                uint posVelicinyAdr = (uint)StrktParametru.Hlavicka.Delka + (uint)StrktParametru.Uroven0.Delka + (uint)(Nodes[0].Nodes.Count * new UROVEN1().Delka);

                int t = 0;
                foreach (TreeNodeStructure parent in Nodes[0].Nodes)
                {
                    // Serializing each device records its StartPosition, which is then stored as
                    // that device's data address in the level 1 table.
                    parent.Tag.Serialize(memStream);
                    StrktParametru.Uroven1[t].AdresaDat = (uint)parent.Tag.StartPosition;
                    StrktParametru.Uroven1[t].AdresaVelicin = posVelicinyAdr;

                    // Only visible quantities are counted. The count is cast to byte, so it wraps
                    // above 255.
                    StrktParametru.Uroven1[t].PocetVelicin = (byte)parent.Nodes.Where(teven => (teven.Tag.Hidden == false)).Count();
                    StrktParametru.Uroven1[t].AdresaBase = StrktParametru.Hlavicka.AdresaDat;

                    t++;

                    // Each visible quantity takes 4 bytes in the address table. For example, 5
                    // visible quantities move the next device's table start from 54 to 74.
                    posVelicinyAdr += (4 * (uint)parent.Nodes.Where(teven => (teven.Tag.Hidden == false)).Count());
                }
                t = 0;
                foreach (TreeNodeStructure parent in Nodes[0].Nodes)
                {
                    // Quantities are written after all devices, device by device, and hidden ones
                    // are skipped. Their positions fill the level 2 table in the same order
                    // Deserialize reads it back.
                    foreach (TreeNodeStructure child in parent.Nodes.Where(teven => (teven.Tag.Hidden == false)))
                    {
                        child.Tag.Serialize(memStream);
                        StrktParametru.Uroven2[t].AdresaDat = (uint)child.Tag.StartPosition;
                        StrktParametru.Uroven2[t].AdresaBase = StrktParametru.Hlavicka.AdresaDat;
                        t++;
                    }
                }

                // zkrátí na spoètenou velikost 
                memStream.SetLength(memStream.Position);

                // vypoèítá délku a poèet zaøízení
                StrktParametru.Hlavicka.DelkaParametru = (ushort)(memStream.Length + 2);
                StrktParametru.Uroven0.PocetZarizeni = (byte)Nodes[0].Nodes.Count;

                // These tables depend on the StartPositions set above, so they must be rebuilt
                // after the objects are written and before the tables are rewritten.
                RebuildZpetneOdkazy();
                RebuildPoradiZobrazeni();
                RebuildAdrOkam();

                // The tables are written a second time over the space reserved at the start, now
                // with real addresses and counts.
                memStream.Position = 0;

                // OpõtovnÈ ser·Ìme, jsou to ukl·dan˝ data
                StrktParametru.Serialize(memStream);

                // spoèítá CRC a uloží ho do parametrù
                StrktParametru.VypocitajUlozCRC(memStream);

                StrktParametru.Hlavicka.VazbyNejsouAdresy = true;
                memStream.Position = 0;

                return memStream;
            }

            // funkce ukládá data do pripraveneho memStreamu
            //vytvoøí parametry k uložení
            public MemoryStream CreateParametersToSave(bool neumistovatAdresyDoVazeb = false)
            {
                // Any failure in the steps below is caught. The error message is added to ListChyb
                // and the stream is returned as far as it was written.
                MemoryStream paramStream = new MemoryStream();

                try
                {
                    if (neumistovatAdresyDoVazeb)
                    {
                        // When requested, address links are first turned into object references
                        // before anything is rebuilt.
                        AdresaDatDoOBJEKTDATA();
                    }

                    Align();
                    Rebuild();
                    Serialize(paramStream);

                    // Serialize leaves the position at 0, so the second call writes the same
                    // stream again from the start, using the positions recorded by the first.
                    Serialize(paramStream);
                }
                catch
                {
                    ListChyb.Add(ResourceString.GetString("sMistakeParameters"));
                }

                return paramStream;
            }

            // vytvoøí výchozí systémová data pro zadaný typ a variantu
            public void CreateSystemData(Enums.TYP typ, byte varianta)
            {
                // Replaces the whole parameter set with defaults for the given type and variant.
                // Existing tables, constants and nodes are discarded.
                StrktParametru = new STRKTPARAMETRU();

                ConstParam = new SYSTEMDATAKONST();
                // For a type, TYPHWPrevody supplies the hardware type used for the constants at
                // index 0 and the system data object type at index 1.
                ConstParam.Typ = Constants.TYPHWPrevody[typ][0];
                ConstParam.ToDefault(varianta);

                Nodes = new List<TreeNodeStructure>();
                Nodes.Add(new TreeNodeStructure());

                Nodes[0].Tag = AddRaw(typ, null);
                // The root object is set to its defaults with number 255.
                Nodes[0].Tag.ToDefault(255);

                //nevytvoøíme systémová data pro Modbus RTU - nepodporovaný objekt
                if (typ != Enums.TYP.SYSTEMDATCOMRTU)
                {
                    // The system data object and the VYPOCTY and STATISTIKA objects are added
                    // under SystemData. For SYSTEMDATCOMRTU the system data object is left out.
                    Add(Constants.TYPHWPrevody[typ][1], 0xFF, this.SystemData);
                }

                Add(Enums.TYP.VYPOCTY, 0xFF, this.SystemData);
                Add(Enums.TYP.STATISTIKA, 0xFF, this.SystemData);

                // The root becomes the selected node, unlike after Deserialize, which clears the
                // selection.
                SelectedNode = Nodes[0];

                UpdateSystemModem();
            }

            //  pøevede adresy v objektech na zpìtné odkazy
            // ************************************************************
            public void AdresaDatDoOBJEKTDATA()
            {
                // Each object resolves its own stored data addresses into references to other
                // objects.
                foreach (PARAM.OBJEKTDATA o in ListOfAll())
                {
                    o.AdresaDatDoOBJEKTDATA();
                }
            }

            //  pøevede zpìtné odkazy na adresy v objektech
            // ************************************************************
            public void OBJEKTDATADoAdresaDat()
            {
                // Each object turns its references into data addresses. Serialize calls this after
                // writing system data and before writing devices and quantities.
                foreach (PARAM.OBJEKTDATA o in ListOfAll())
                {
                    o.OBJEKTDATADoAdresaDat();
                }
            }

            //  pøevede zpìtné odkazy na Typ a èíslo v objektech
            // ************************************************************
            public void TypCisloDoOBJEKTDATA()
            {
                // Each object resolves its stored type-and-number links into object references.
                // Deserialize uses this when the header flag is set.
                foreach (PARAM.OBJEKTDATA o in ListOfAll())
                {
                    o.TypCisloDoOBJEKTDATA();
                }
            }

            //  nahradí u všech ODKAZòU z pùvodního objektu na toto objekt - Adres
            // ************************************************************
            public void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                // Asks every object to redirect its links from the old number-carrying object to
                // the new one.
                foreach (PARAM.OBJEKTDATA o in ListOfAll())
                {
                    o.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
                }
            }

            //  vrací seznam objektù obsahující všechny jejich odkazy - Adresy
            // ************************************************************
            public List<PARAM.ADRESATYPCISLO> AdresaDatList()
            {
                List<PARAM.ADRESATYPCISLO> result = new List<PARAM.ADRESATYPCISLO>();

                // Collects every object's link list into one flat list in ListOfAll order.
                // Duplicates across objects are kept.
                foreach (PARAM.OBJEKTDATA o in ListOfAll())
                {
                    result.AddRange(o.AdresaDatList());
                }
                return result;
            }

            //  pøepoèítává zpìtné odkazy v parametrech
            // ************************************************************
            public void RebuildZpetneOdkazy()
            {
                // Counts visible quantities across all devices, in tree order, and serves as the
                // index into the back-link array.
                int velicinaCounter = 0;

                Align();

                foreach (PARAM.TreeNodeStructure node in Nodes[0].Nodes)
                {
                    foreach (PARAM.TreeNodeStructure nodeChild in node.Nodes.Where(teven => (teven.Tag.Hidden == false)))
                    {
                        StrktParametru.ZpetneOdkazy.Odkazy[velicinaCounter].Adresa = (uint)nodeChild.Tag.StartPosition;
                        StrktParametru.ZpetneOdkazy.Odkazy[velicinaCounter].Typ = nodeChild.Tag.Typ;
                        // The cast requires every visible quantity to be an OBJEKTCISLODATA. Any
                        // other object here throws InvalidCastException.
                        StrktParametru.ZpetneOdkazy.Odkazy[velicinaCounter].Cislo = ((OBJEKTCISLODATA)nodeChild.Tag).Cislo;

                        velicinaCounter++;
                    }
                }

                // The array is filled in tree order and then sorted, so entry positions after this
                // call follow Sort, not tree order.
                StrktParametru.ZpetneOdkazy.Sort();
            }


            //  pøepoèítává poøadí zobrazení v parametrech
            // ************************************************************
            public void RebuildPoradiZobrazeni()
            {
                // pøepne dle aktuálních parametrù
                StrktParametru.PoradiZobrazeni.TypSort = StrktParametru.Hlavicka.PoradiZobrazeniVelicinUzivatelske ? PARAM.PORADIZOBRAZENI.enumPORADIZOBRAZENISORT.USER : PARAM.PORADIZOBRAZENI.enumPORADIZOBRAZENISORT.PORADI;

                // In user mode the existing custom order is kept and reconciled with the current
                // back-links. In the other mode the order simply mirrors the back-link array.
                if (StrktParametru.PoradiZobrazeni.TypSort == PARAM.PORADIZOBRAZENI.enumPORADIZOBRAZENISORT.USER)
                {
                    List<PARAM.PORADIZOBRAZENI.PORADIZOBRAZENINODE> PoradiZobrazeni = StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni.ToList<PARAM.PORADIZOBRAZENI.PORADIZOBRAZENINODE>();
                    List<PARAM.ZPETNEODKAZY.ZPETNEODKAZYNODE> zpetneOdkazy = StrktParametru.ZpetneOdkazy.Odkazy.ToList<PARAM.ZPETNEODKAZY.ZPETNEODKAZYNODE>();

                    // najde objekty (velièiny vazby v pole poøadí zobrazení), že byly odstranìny, ale jsou i uloženy 
                    for (int i = PoradiZobrazeni.Count - 1; i >= 0; i--)
                    {
                        // Walks backwards so removing an entry does not shift entries still to be
                        // checked. Entries whose type and number no longer appear among the
                        // back-links are dropped.
                        if (!zpetneOdkazy.Any(b => (b.Typ == PoradiZobrazeni[i].Typ && b.Cislo == PoradiZobrazeni[i].Cislo)))
                        {
                            PoradiZobrazeni.Remove(PoradiZobrazeni[i]);
                        }
                    }

                    // najde a doplní chybìjící
                    for (int i = 0; i < zpetneOdkazy.Count; i++)
                    {
                        // Back-links missing from the user order are appended in back-link order.
                        // For example, back-links [A, B, C] and user order [C, X, A] give [C, A]
                        // after removal and [C, A, B] after this step.
                        if (!PoradiZobrazeni.Any(b => (b.Typ == zpetneOdkazy[i].Typ && b.Cislo == zpetneOdkazy[i].Cislo)))
                        {
                            PoradiZobrazeni.Add(new PARAM.PORADIZOBRAZENI.PORADIZOBRAZENINODE((byte)i, zpetneOdkazy[i].Typ, zpetneOdkazy[i].Cislo));
                        }
                    }

                    // uvolní místo pro plnìní
                    Align();

                    // pøerovná do výsledného pole
                    for (int i = 0; i < StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni.Length && i < PoradiZobrazeni.Count; i++)
                    {
                        // At most as many entries as the fixed array holds are copied, so any
                        // extra entries are dropped.
                        StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[i] = PoradiZobrazeni[i];
                        // najde pozici ukázající na øádku zpìtných odkazù
                        StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[i].Poradi = (byte)zpetneOdkazy.FindIndex(b => (b.Typ == PoradiZobrazeni[i].Typ && b.Cislo == PoradiZobrazeni[i].Cislo));
                    }
                }
                else
                {
                    Align();
                    for (int i = 0; i < StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni.Length; i++)
                    {
                        // Default order is the identity: display position i shows back-link i with
                        // its type and number.
                        StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[i].Poradi = (byte)i;
                        StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[i].Typ = StrktParametru.ZpetneOdkazy.Odkazy[i].Typ;
                        StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[i].Cislo = StrktParametru.ZpetneOdkazy.Odkazy[i].Cislo;
                    }
                }

                // The order table is updated against this tree and then sorted.
                StrktParametru.PoradiZobrazeni.Update(this);
                StrktParametru.PoradiZobrazeni.Sort();
            }
        }
    }
}
