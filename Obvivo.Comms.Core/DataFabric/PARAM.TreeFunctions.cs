/*
 * Rebuilds data that is derived from the parameter tree and stored back on it, and adds or removes
 * tree nodes. Most rebuild methods walk the root node `Nodes[0]` and its children, or the flat
 * list from `ListOfAll`, and write their results into `StrktParametru` or `SystemData`.
 * `RebuildOperaceSBinarnimArchivem` and `RebuildAdrOkam` share one layout: two status bits for the
 * system, then two bits per top-level node. `AddRaw` turns a serialized record, or an empty one
 * built from a type code, into the matching typed object. `Remove` and `ZavislostiAdresaDat`
 * recurse through child nodes and the data-address references.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Obvivo.Comms.Core.Constants;
using Enums = Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric;

using static Obvivo.Comms.Core.DataFabric.PARAM;

public partial class PARAM
{
    public partial class TreeStructure
    {
        #region Operace s binarnim archivem

        /// <summary>
        /// Builds a fresh archive descriptor from three passes over the tree. The first pass
        /// produces counts, and the third pass needs its binary count as an offset, so the passes
        /// cannot be reordered. The finished descriptor replaces the one stored in
        /// `StrktParametru`.
        /// </summary>
        public void RebuildOperaceSBinarnimArchivem()
        {
            // The code increments this for every value of the seven binary types, whatever its
            // archive flags. The third pass uses it as the bit offset at which setpoints start in
            // the binary masks.
            int pocetBinaruArchVBin = 0;//Poèet veliøin s binárním archivem
            OPERACESBINARNIMARCHIVEM Binar = new OPERACESBINARNIMARCHIVEM();

            // Reads `ConstParam`, so `ConstParam` must be set before this is called.
            Binar.verzeSW = ConstParam.iVerzeSW;

            Binar.PocetBinaruArchVBin = 0;
            Binar.PocetChybArchVBin = 0;
            Binar.PocetKoduVstupuArch = 0;
            Binar.PocetBinaruArchVDat = 0;
            Binar.PocetChybArchVDat = 0;

            Binar.PocetTypuVelicin = 0;
            // The device count is the number of direct children of the root, so every top-level
            // node counts, whatever its type.
            Binar.PocetTypuZarizeni = Nodes[0].Nodes.Count;


            // SystemData
            if (SystemData.Attrib.Systemy && SystemData.Typ != Enums.TYP.SYSTEMDATCOMK4)
            {
                // The system record owns bit pair 0 and 1 in each device-error mask. Devices start
                // at bit 2, as set in the device loop below. Records of type `SYSTEMDATCOMK4`
                // leave these bits clear and add nothing to the counts.
                if (SystemData.Bit_BinarniArchiv)
                {
                    Binar.PocetChybArchVBin++;
                    Binar.SetBite(Binar.MaskyArchivuChybDoBin, 0);
                    Binar.SetBite(Binar.MaskyArchivuChybDoBin, 1);
                }
                if (SystemData.Bit_DatovyArchiv)
                {
                    Binar.PocetChybArchVDat++;
                    Binar.SetBite(Binar.MaskyArchivuChybDoDat, 0);
                    Binar.SetBite(Binar.MaskyArchivuChybDoDat, 1);
                }

            }

            foreach (OBJEKTDATA objektData in ListOfAll(null))
            {
                // Communicating devices only add to the error counts here. Their mask bits depend
                // on their position under the root, so they are set in the separate indexed loop
                // further down.
                if (objektData.Attrib.KomunikujiciZarizeni)
                {
                    if (((ZARIZENIDATA)objektData).Bit_BinarniArchiv)
                    {
                        Binar.PocetChybArchVBin++;
                    }
                    if (((ZARIZENIDATA)objektData).Bit_DatovyArchiv)
                    {
                        Binar.PocetChybArchVDat++;
                    }
                }
                // Each object of these types must really be a `VELICINADATA`, or the cast throws.
                // `AddRaw` creates `BINARDATA`, `OKNODATA` and similar classes for them, and these
                // casts rely on those classes deriving from it.
                switch (objektData.Typ)
                {
                    case Enums.TYP.BINSTAV:
                    case Enums.TYP.OKNO:
                    case Enums.TYP.BINARVYSTUP:
                    case Enums.TYP.BINARINT:
                    case Enums.TYP.CHYBAZARIZENI:
                    case Enums.TYP.SUMAALARMU:
                    case Enums.TYP.SUMAVOLANI:
                        pocetBinaruArchVBin++;
                        Binar.PocetTypuVelicin++;
                        if (((VELICINADATA)objektData).Bit_ArchivBinarni)
                        {
                            Binar.PocetBinaruArchVBin++;
                        }
                        if (((VELICINADATA)objektData).Bit_ArchivDatovy)
                        {
                            Binar.PocetBinaruArchVDat++;
                        }
                        break;
                    // Setpoints count as value types and as archived values, but they do not raise
                    // `pocetBinaruArchVBin`. This keeps them out of the offset that the third pass
                    // adds to their own numbers.
                    case Enums.TYP.SETPOINT:
                        Binar.PocetTypuVelicin++;
                        if (((VELICINADATA)objektData).Bit_ArchivBinarni)
                        {
                            Binar.PocetBinaruArchVBin++;
                        }
                        if (((VELICINADATA)objektData).Bit_ArchivDatovy)
                        {
                            Binar.PocetBinaruArchVDat++;
                        }
                        break;
                    // Input codes are counted only when their binary-archive flag is set, and they
                    // get no bit in any mask.
                    case Enums.TYP.KODVSTUPU:
                        if (((VELICINADATA)objektData).Bit_ArchivBinarni)
                        {
                            Binar.PocetKoduVstupuArch++;
                        }
                        break;
                }
            }
            // The bit pair of a top-level node comes from its index `i` under the root. Index 0
            // gets bits 2 and 3, and index 3 gets bits 8 and 9. A node whose type is not listed
            // keeps its index but leaves its pair clear. Reordering the root's children therefore
            // moves the bits.
            for (int i = 0; i < Nodes[0].Nodes.Count; i++)
            {
                switch (Nodes[0].Nodes[i].Tag.Typ)
                {
                    case Enums.TYP.HWELCOR2:
                    case Enums.TYP.HWDATCOM2:
                    case Enums.TYP.DATCOM:
                    case Enums.TYP.ELCOR94:
                    case Enums.TYP.ELCOR2:
                    case Enums.TYP.DATCOM2:
                    case Enums.TYP.DATCOMRTU:
                    case Enums.TYP.SIO:
                    case Enums.TYP.HWDATCOMAMR2:
                    case Enums.TYP.DATCOMAMR2:
                    case Enums.TYP.uELCOR:
                    case Enums.TYP.SIP01:
                    case Enums.TYP.DIFTLAKELGAS:
                    case Enums.TYP.TLAKELGAS:
                    case Enums.TYP.AI7A:
                    case Enums.TYP.TEPLOTAELGAS:
                    case Enums.TYP.AI7:
                    case Enums.TYP.DIO8:
                    case Enums.TYP.AO2:
                    case Enums.TYP.CTECKAVSTUPU:
                    case Enums.TYP.PRISTROJMODBUS:
                    case Enums.TYP.DRESSERMC2:
                    case Enums.TYP.ENCODER_SCR:
                    case Enums.TYP.ENCODER_HF:
                    case Enums.TYP.INDEXER:
                    case Enums.TYP.ENCODER_NAMUR3:
                    case Enums.TYP.ENCODER_SCR3:
                    case Enums.TYP.HWDATCOMK4:
                    case Enums.TYP.DATCOMK4:
                    case Enums.TYP.HWMELCOR2:
                    case Enums.TYP.MELCOR2:
                    case Enums.TYP.HWOPTIONMELCOR2:
                    case Enums.TYP.HWDATCOMAMR3:
                    case Enums.TYP.DATCOMAMR3:
                    case Enums.TYP.HWMAXELCOR2:
                    case Enums.TYP.MAXELCOR2:
                    case Enums.TYP.PRISTROJELGAS2:
                    case Enums.TYP.HWNANOELCOR:
                    case Enums.TYP.HWPICOELCOR:
                    case Enums.TYP.HWOPTION2:
                    case Enums.TYP.HWNANOELCOR3:
                    case Enums.TYP.HWMELCOR3:
                    case Enums.TYP.HWLITEELCOR3:
                    case Enums.TYP.HWPICOELCOR3:
                    case Enums.TYP.EXT1:
                    case Enums.TYP.HWPICODATCOM:
                    case Enums.TYP.ENCODER_NAMUR:
                    case Enums.TYP.AI_ELCOR3:
                    case Enums.TYP.AO_ELCOR3:
                    case Enums.TYP.SRM:
                    case Enums.TYP.TEPLOTA_4W:
                    case Enums.TYP.TMR:
                    case Enums.TYP.KOMBICIDLOELGAS:
                    case Enums.TYP.EXT2:
                    case Enums.TYP.HWULTRAPICOELCOR3:
                        // Listed types are cast to `ZARIZENIDATA`, so each of them must be created
                        // as a subclass of it, as `AddRaw` does.
                        if (((ZARIZENIDATA)Nodes[0].Nodes[i].Tag).Bit_BinarniArchiv)
                        {
                            Binar.SetBite(Binar.MaskyArchivuChybDoBin, 2 * (i + 1));
                            Binar.SetBite(Binar.MaskyArchivuChybDoBin, 2 * (i + 1) + 1);
                        }
                        if (((ZARIZENIDATA)Nodes[0].Nodes[i].Tag).Bit_DatovyArchiv)
                        {
                            Binar.SetBite(Binar.MaskyArchivuChybDoDat, 2 * (i + 1));
                            Binar.SetBite(Binar.MaskyArchivuChybDoDat, 2 * (i + 1) + 1);
                        }
                        break;
                    default: break;
                }
            }
            // The third pass sets one bit per archived binary value at that value's `Cislo`. This
            // assumes the numbers are unique within the binary types, because two objects with the
            // same number would share one bit.
            foreach (OBJEKTDATA objektData in ListOfAll(null))
            {
                switch (objektData.Typ)
                {
                    case Enums.TYP.OKNO:
                    case Enums.TYP.BINARINT:
                    case Enums.TYP.CHYBAZARIZENI:
                    case Enums.TYP.SUMAALARMU:
                    case Enums.TYP.SUMAVOLANI:
                        if (((VELICINADATA)objektData).Bit_ArchivBinarni)
                        {
                            Binar.SetBite(Binar.MaskyArchivuBinDoBin, ((VELICINADATA)objektData).Cislo);
                        }
                        if (((VELICINADATA)objektData).Bit_ArchivDatovy)
                        {
                            Binar.SetBite(Binar.MaskyArchivuBinDoDat, ((VELICINADATA)objektData).Cislo);
                        }
                        break;
                    // Binary states and binary outputs are read through `BINARDATA`, while the
                    // types in the case above are read through `VELICINADATA`. Both use the same
                    // `Cislo` bit position.
                    case Enums.TYP.BINSTAV:
                    case Enums.TYP.BINARVYSTUP:
                        if (((BINARDATA)objektData).Bit_ArchivBinarni)
                        {
                            Binar.SetBite(Binar.MaskyArchivuBinDoBin, ((BINARDATA)objektData).Cislo);
                        }
                        if (((BINARDATA)objektData).Bit_ArchivDatovy)
                        {
                            Binar.SetBite(Binar.MaskyArchivuBinDoDat, ((BINARDATA)objektData).Cislo);
                        }
                        break;
                    // Setpoint bits sit after all binary values. For example, with five
                    // binary-type values, a setpoint with `Cislo` 2 sets bit 7.
                    case Enums.TYP.SETPOINT:
                        if (((SETPOINTDATA)objektData).Bit_ArchivBinarni)
                        {
                            Binar.SetBite(Binar.MaskyArchivuBinDoBin, pocetBinaruArchVBin + ((SETPOINTDATA)objektData).Cislo);
                        }
                        if (((SETPOINTDATA)objektData).Bit_ArchivDatovy)
                        {
                            Binar.SetBite(Binar.MaskyArchivuBinDoDat, pocetBinaruArchVBin + ((SETPOINTDATA)objektData).Cislo);
                        }
                        break;
                }
            }
            StrktParametru.OperaceSBinarnimArchivem = Binar;
        }

        #endregion

        #region Treeview
        /// <summary>
        /// Sets parent and owner links for the root, its children and their children by calling
        /// `RebuildParent` on each tag and then setting the tree-node and tag links. Nodes deeper
        /// than two levels below the root are not visited here. The root gets a null parent on both
        /// its node and its tag.
        /// </summary>
        public void RebuildParents()
        {
            Nodes[0].Parent = null;
            Nodes[0].Tag.Parent = null;
            Nodes[0].Tag.OwnerTreeStructure = this;
            Nodes[0].Tag.OwnerTreeNodeStructure = Nodes[0];

            foreach (TreeNodeStructure nodeStructure in Nodes[0].Nodes)
            {
                nodeStructure.Tag.RebuildParent(Nodes[0].Tag);
                nodeStructure.Parent = Nodes[0];
                nodeStructure.Tag.Parent = Nodes[0].Tag;
                nodeStructure.Tag.OwnerTreeStructure = this;
                nodeStructure.Tag.OwnerTreeNodeStructure = nodeStructure;
                foreach (TreeNodeStructure subNode in nodeStructure.Nodes)
                {
                    subNode.Tag.RebuildParent(nodeStructure.Tag);
                    subNode.Parent = nodeStructure;
                    subNode.Tag.Parent = nodeStructure.Tag;
                    subNode.Tag.OwnerTreeStructure = this;
                    subNode.Tag.OwnerTreeNodeStructure = subNode;
                }
            }
        }

        /// <summary>
        /// Feeds the same RAM block to every device of the given type. The stream position is
        /// restored to the starting offset before each device reads, so each one sees the block
        /// from its start and not where the previous reader stopped. If no device matches, the
        /// stream is left where it was.
        /// </summary>
        public void DeserializeRamModulu(Enums.TYP Typ, Enums.ID_Group Group, MemoryStream RamStream, System.UInt32 Delka)
        {
            long pocatek = RamStream.Position;
            foreach (ZARIZENIDATA zarizeni in ListOfZarizeni(zar => zar.Typ == Typ))
            {
                RamStream.Position = pocatek;
                zarizeni.DeserializeRamModulu(Group, RamStream, Delka);
            }

        }

        /// <summary>
        /// Picks the shortest common period for the system. It collects the shortest period of
        /// every communicating top-level device, plus the system archive period unless that equals
        /// 255. It then keeps the last entry of `Constants.PeriodaArchivu`, in enumeration order,
        /// that divides all of them. With periods 60 and 900, an entry of 300 is rejected because
        /// 60 % 300 is 60, while an entry of 60 is accepted.
        /// </summary>
        public void RebuildNejmensiPeriodaSystemData()
        {
            List<ushort> ListPeriod = new List<ushort>();
            foreach (TreeNodeStructure nodeStructure in Nodes?[0].Nodes)
            {
                // For these node types, the period field is reset to 255 before the device periods
                // are collected. The cast class differs per group and must match the object
                // actually stored in the tag.
                switch (nodeStructure.Tag.Typ)
                {
                    case Enums.TYP.HWDATCOMRTU:
                    case Enums.TYP.HWSIO:
                        ((SYSTEMDATA)nodeStructure.Tag).NejmensiPerioda = 255;
                        break;
                    case Enums.TYP.STATISTIKA:
                    case Enums.TYP.VYPOCTY:
                        ((VYPOCTYDATA)nodeStructure.Tag).NejmensiPerioda = 255;
                        break;
                    case Enums.TYP.PRISTROJOBECNY:
                        ((ZARIZENIDATA)nodeStructure.Tag).NejmensiPerioda = 255;
                        break;
                }
                if (nodeStructure.Tag.Attrib.KomunikujiciZarizeni)
                {
                    // Reads `NejmensiPeriodaSekund` after the reset above. For a communicating
                    // node whose field was just set, the list therefore receives whatever that
                    // property derives from the reset value.
                    ListPeriod.Add(((ZARIZENIDATA)nodeStructure.Tag).NejmensiPeriodaSekund);
                }
            }
            if (SystemData != null)
            {
                if (SystemData.PeriodaArchivuSekund != 255)
                {
                    ListPeriod.Add(SystemData.PeriodaArchivuSekund);
                }
                // If the collected list is empty, `All` is true for every entry, so the last entry
                // in the table becomes the result. If no entry divides all the periods,
                // `NejmensiPeriodaSekund` keeps its previous value.
                foreach (KeyValuePair<byte, UInt16> perioda in Constants.PeriodaArchivu)
                {
                    if (ListPeriod.All(p => p % perioda.Value == 0))
                    {
                        SystemData.NejmensiPeriodaSekund = perioda.Value;
                    }
                }

            }
        }

        /// <summary>
        /// Sorts the display order once by the requested kind and records in the header whether
        /// that kind differs from `USER`. The sort type is then put back to `USER`, so after the
        /// call the order object always reports `USER`, whatever kind was used.
        /// </summary>
        public void SortPoradiZobrazeni(PORADIZOBRAZENI.enumPORADIZOBRAZENISORT typSort)
        {
            StrktParametru.PoradiZobrazeni.TypSort = typSort;
            StrktParametru.PoradiZobrazeni.Sort();
            StrktParametru.Hlavicka.PoradiZobrazeniVelicinUzivatelske = typSort != PORADIZOBRAZENI.enumPORADIZOBRAZENISORT.USER;
            StrktParametru.PoradiZobrazeni.TypSort = PORADIZOBRAZENI.enumPORADIZOBRAZENISORT.USER;

        }
        #endregion
        #region Adresace
        /// <summary>
        /// Assigns instantaneous-data addresses through `AdrOkam`, which sorts the objects and
        /// writes their addresses. It then places the status areas after the last value. The layout
        /// is the values, then one bit per binary value rounded up to whole bytes, then two bits
        /// per top-level node plus two for the system, also rounded up to bytes.
        /// </summary>
        public void RebuildAdrOkam()
        {
            AdrOkam AOsorta = new AdrOkam(ListOfAll());
            AOsorta.Sort();
            AOsorta.Update();
            if (SystemData != null)
            {
                List<VELICINADATA> velicinaList = AOsorta.GetVelicinaList();
                List<VELICINADATA> binarlist = AOsorta.GetBinarList();
                int Adr0 = 0;
                if (velicinaList.Count > 0)
                {
                    // Takes the end of the last value in the sorted list, as its address plus its
                    // length. The list must therefore be in address order. With no values, the
                    // binary status area starts at 0.
                    Adr0 = velicinaList.Last().AdrOkam + velicinaList.Last().Attrib.DelkaOkamziteHodnoty;
                }

                SystemData.AdrOkamBinaruStatusu = (ushort)Adr0;
                // Example: if the last value ends at 100 and there are 10 binary values, (10 + 7)
                // / 8 gives 2 bytes, so device status starts at 102.
                SystemData.AdrOkamStatusuZarizeni = (ushort)(Adr0 + (binarlist.Count + 7) / 8); // obsahuje bin, jednotkove bin, prubehle bin, chyba zarizeni
                // The two bits per node match the device bit pairs in the archive masks. With 3
                // top-level nodes, (2 * 3 + 2 + 7) / 8 is 1 byte, so in the example above the data
                // length becomes 103.
                SystemData.DelkaOkamzitychDat = (ushort)(Adr0 + (binarlist.Count + 7) / 8 + (2 * Nodes[0].Nodes.Count + 2 + 7) / 8);
            }
        }
        #endregion
        #region Remove / Add
        /// <summary>
        /// vyhleda adresy do dat, ktere se lisi neznáme a pokud mají stejnou adresu, tak se dotahuje vyhoný zápis ??
        /// </summary>
        public List<OBJEKTDATA> ZavislostiAdresaDat(OBJEKTDATA velicina)
        {
            // Collects every object that depends on `velicina`: its descendants, and the objects
            // that reference it through a data address. Children are visited last to first, and
            // each child's own dependents are added before the child itself, so deeper objects
            // come first in the list.
            List<OBJEKTDATA> selekce = new();
            for (int i = velicina.OwnerTreeNodeStructure.Nodes.Count - 1; i >= 0; i--)
            {
                selekce.AddRange(ZavislostiAdresaDat(velicina.OwnerTreeNodeStructure.Nodes[i].Tag));
                selekce.Add(velicina.OwnerTreeNodeStructure.Nodes[i].Tag);
            }


            // A reference held by a map element is reported as the map that owns the element, not
            // as the element. `Distinct` removes objects reached both through the tree and through
            // references, or referenced more than once. It keeps the first place each object was
            // seen.
            foreach (ADRESATYPCISLO tadr in AdresaDatList().Where(t => t.TypCisloObjekt == velicina))
            {
                // MAPY
                if (tadr.Parent is PRVEKMAPY or QUICKBUTTONPRVEKMAPY)
                {
                    selekce.Add(tadr.Parent.Parent);
                }
                else
                {
                    selekce.Add(tadr.Parent);
                }
            }

            return selekce.Distinct().ToList();

        }

        /// <summary>
        /// Remove uzel
        /// </summary>
        public bool Remove(OBJEKTDATA velicina)
        {
            // Removes children before their parent, so the whole subtree goes first. Walking the
            // indexes downward keeps them valid while each recursive call removes its child node
            // from this same collection.
            for (int i = velicina.OwnerTreeNodeStructure.Nodes.Count - 1; i >= 0; i--)
            {
                Remove(velicina.OwnerTreeNodeStructure.Nodes[i].Tag);
            }

            if (velicina is OBJEKTCISLODATA)
            {
                // Clears every data-address reference to a numbered object by replacing it with
                // null, so that no remaining object still points at the removed one.
                AdresaDatReplace((OBJEKTCISLODATA)velicina, null);
            }

            // Removing the root drops the whole tree node and clears `ConstParam`, so later calls
            // that read `ConstParam` need a new root first. Any other node is detached from its
            // parent's node list. If the parent link is null, the node stays where it is. The
            // method returns true on every path.
            if (velicina == Nodes[0].Tag)
            {
                Nodes.Remove(velicina.OwnerTreeNodeStructure);
                ConstParam = null;
            }
            else
            {
                velicina.Parent?.OwnerTreeNodeStructure.Nodes.Remove(velicina.OwnerTreeNodeStructure);
            }
            return true;
        }
        /// <summary>
        /// Add uzel
        /// </summary>
        private OBJEKTDATA AddRaw(MemoryStream inputStream, OBJEKTDATA Parent)
        {
            // Reads only the common header first, to learn the type, length and start position of
            // the record.
            OBJEKTDATA velicinaBase = new OBJEKTDATA(inputStream, null, null);
            inputStream.Position = velicinaBase.StartPosition;
            BinaryReader sr = new BinaryReader(inputStream);
            MemoryStream ms = new MemoryStream();
            // At least three bytes are copied even when the header reports a shorter length. The
            // stored length is raised to match.
            velicinaBase.Delka = Math.Max(velicinaBase.Delka, (ushort)3);
            // Writing into a new `MemoryStream` at `StartPosition` zero-fills the bytes before it.
            // The record therefore keeps the same offset it had in the input stream.
            ms.Position = velicinaBase.StartPosition;
            ms.Write(sr.ReadBytes((int)velicinaBase.Delka), 0, (int)velicinaBase.Delka);
            // 1024 zero bytes follow the record, so a typed constructor that reads past the
            // declared length gets zeros instead of hitting the end of the stream.
            ms.Write(new Byte[1024], 0, 1024);
            ms.Position = velicinaBase.StartPosition;


            // Maps each type code to the class that parses its record. Several codes can share one
            // class. The caller must handle a null result, which is returned for the
            // constant-block types and for unknown types.
            switch (velicinaBase.Typ)
            {
                case Enums.TYP.BINSTAV:
                case Enums.TYP.BINARVYSTUP:
                case Enums.TYP.BINARINT:
                case Enums.TYP.CHYBAZARIZENI:
                case Enums.TYP.SUMAALARMU:
                case Enums.TYP.SUMAVOLANI:
                    return new BINARDATA(ms, Parent, this);
                case Enums.TYP.SETPOINT:
                    return new SETPOINTDATA(ms, Parent, this);
                case Enums.TYP.ANALOG:
                case Enums.TYP.ANALOGVYSTUP:
                case Enums.TYP.ANALOGINT:
                    return new ANALOGDATA(ms, Parent, this);
                case Enums.TYP.ANALOGINTDOUBLE:
                    return new ANALOGDOUBLEDATA(ms, Parent, this);
                case Enums.TYP.CITAC:
                case Enums.TYP.CITACDOUBLE:
                case Enums.TYP.CITACINT:
                    return new CITACDATA(ms, Parent, this);
                case Enums.TYP.IMPULSVYSTUP:
                    return new IMPVYSTUPDATA(ms, Parent, this);
                case Enums.TYP.CITACPREP:
                    return new CITACPREPDATA(ms, Parent, this);
                case Enums.TYP.CITACNAHR:
                case Enums.TYP.CITACNAHRDOUBLE:
                    return new CITACNAHRDATA(ms, Parent, this);
                case Enums.TYP.CITACPREPNAHR:
                    return new CITACPREPNAHRDATA(ms, Parent, this);
                case Enums.TYP.CITACKOR:
                    return new CITACKORDATA(ms, Parent, this);
                case Enums.TYP.CITACTARIF:
                case Enums.TYP.CITACPREPTARIF:
                case Enums.TYP.CITACTARIFDOUBLE:
                    return new CITACTARIFDATA(ms, Parent, this);
                case Enums.TYP.CITACROZDIL:
                case Enums.TYP.CITACPREPROZDIL:
                    return new CITACROZDILDATA(ms, Parent, this);
                case Enums.TYP.ANALOGSTAT:
                case Enums.TYP.PRUTOKSTAT:
                case Enums.TYP.ANALOGTIMESTAT:
                case Enums.TYP.PRUTOKTIMESTAT:
                    return new ANALOGTIMESTATDATA(ms, Parent, this);
                case Enums.TYP.CITACSTAT:
                case Enums.TYP.CITACPREPSTAT:
                case Enums.TYP.CITACSTATDOUBLE:
                    return new CITACSTATDATA(ms, Parent, this);
                case Enums.TYP.PRUTOK:
                    return new PRUTOKDATA(ms, Parent, this);
                case Enums.TYP.PRUTOKPREP:
                case Enums.TYP.PRUTOKKOR:
                    return new PRUTOKPREPDATA(ms, Parent, this);
                case Enums.TYP.KOEFPREP:
                    return new KOEFPREPDATA(ms, Parent, this);
                case Enums.TYP.KOMPRES:
                case Enums.TYP.KOMPRES_Z:
                case Enums.TYP.KOMPRES_ZB:
                    return new KOMPRESDATA(ms, Parent, this);
                case Enums.TYP.VYHREVNOST:
                    return new VYHREVNOSTDATA(ms, Parent, this);
                case Enums.TYP.HUSTOTA:
                    return new HUSTOTADATA(ms, Parent, this);
                case Enums.TYP.ENERGIE:
                case Enums.TYP.ENERGIENAHR:
                    return new ENERGIEDATA(ms, Parent, this);
                case Enums.TYP.DIAGNOSTIKA:
                    return new DIAGNOSTIKADATA(ms, Parent, this);
                case Enums.TYP.TIMER:
                    return new TIMERDATA(ms, Parent, this);
                case Enums.TYP.ROVNICE:
                    return new ROVNICEDATA(ms, Parent, this);
                case Enums.TYP.OKNO:
                    return new OKNODATA(ms, Parent, this);
                case Enums.TYP.OKNOTARIF:
                    // A tariff window is read twice. First the generic header decides the variant:
                    // bit 4 of `BitControl` selects the newer class, so a control byte of 0x10
                    // gives `OKNOTARIFNOVYDATA`. The stream is rewound so the chosen class parses
                    // from the record start.
                    VELICINADATA hlavickaVelicny = new VELICINADATA(ms, Parent, this);
                    ms.Position = velicinaBase.StartPosition;
                    if ((hlavickaVelicny.BitControl & (1 << 4)) > 0)
                    {
                        return new OKNOTARIFNOVYDATA(ms, Parent, this);
                    }
                    return new OKNOTARIFDATA(ms, Parent, this);
                case Enums.TYP.KODVSTUPU:
                    return new KODVSTUPUDATA(ms, Parent, this);
                case Enums.TYP.MODBUSMAPA:
                case Enums.TYP.MODBUSMAPA_E3:
                    return new MODBUSMAPADATA(ms, Parent, this);
                case Enums.TYP.QUICKBUTTONMAPA:
                    return new QUICKBUTTONMAPADATA(ms, Parent, this);
                case Enums.TYP.KONTROLAVSTUPU:
                    return new KONTROLAVSTUPUDATA(ms, Parent, this);
                case Enums.TYP.RYCHLYARCHIV:
                    return new RYCHLYARCHIVDATA(ms, Parent, this);
                case Enums.TYP.VOLANIMAPA:
                    return new VOLANIMAPADATA(ms, Parent, this);
                case Enums.TYP.FTPKLIENT:
                    return new FTPKLIENTDATA(ms, Parent, this);
                case Enums.TYP.HTTPKLIENT:
                    return new HTTPKLIENTDATA(ms, Parent, this);
                case Enums.TYP.CYVAZAKLIENT:
                    return new CYVAZAKLIENTDATA(ms, Parent, this);
                case Enums.TYP.DSFGKLIENT:
                    return new DSFGKLIENTDATA(ms, Parent, this);
                case Enums.TYP.DLMSSERVER:
                    return new DLMSSERVERDATA(ms, Parent, this);
                case Enums.TYP.SYNCHRCASU:
                    return new SYNCHRCASUDATA(ms, Parent, this);
                case Enums.TYP.SMSCTRMAPA:
                    return new SMSCTRMAPADATA(ms, Parent, this);
                case Enums.TYP.SMSTXTMAPA:
                    return new SMSTXTMAPADATA(ms, Parent, this);
                case Enums.TYP.MODEM:
                    return new MODEMDATA(ms, Parent, this);
                case Enums.TYP.AI7A:
                case Enums.TYP.AI7:
                case Enums.TYP.AO2:
                case Enums.TYP.CTECKAVSTUPU:
                case Enums.TYP.ENCODER_SCR:
                case Enums.TYP.ENCODER_HF:
                case Enums.TYP.INDEXER:
                case Enums.TYP.ENCODER_NAMUR3:
                case Enums.TYP.ENCODER_SCR3:
                case Enums.TYP.ENCODER_NAMUR:
                case Enums.TYP.AI_ELCOR3:
                case Enums.TYP.TMR:
                case Enums.TYP.EXT2:
                    return new ZARIZENIDATA(ms, Parent, this);
                case Enums.TYP.HWELCOR2:
                case Enums.TYP.HWDATCOM2:
                case Enums.TYP.HWDATCOMAMR2:
                case Enums.TYP.DIO8:
                case Enums.TYP.HWDATCOMK4:
                case Enums.TYP.HWDATCOMAMR3:
                case Enums.TYP.HWOPTION2:
                case Enums.TYP.HWNANOELCOR3:
                case Enums.TYP.HWMELCOR3:
                case Enums.TYP.HWPICOELCOR3:
                case Enums.TYP.EXT1:
                case Enums.TYP.AO_ELCOR3:
                case Enums.TYP.SRM:
                case Enums.TYP.HWULTRAPICOELCOR3:
                    return new HWELCOR2DATA(ms, Parent, this);
                case Enums.TYP.DIFTLAKELGAS:
                case Enums.TYP.TLAKELGAS:
                case Enums.TYP.TEPLOTAELGAS:
                case Enums.TYP.KOMBICIDLOELGAS:
                    return new TLAKELGASDATA(ms, Parent, this);
                case Enums.TYP.TEPLOTA_4W:
                    return new TEPLOTA_4WDATA(ms, Parent, this);
                case Enums.TYP.ELCOR2:
                case Enums.TYP.DATCOM2:
                case Enums.TYP.DATCOMRTU:
                case Enums.TYP.SIO:
                case Enums.TYP.DATCOMAMR2:
                case Enums.TYP.DATCOMK4:
                case Enums.TYP.MELCOR2:
                case Enums.TYP.DATCOMAMR3:
                case Enums.TYP.MAXELCOR2:
                case Enums.TYP.PRISTROJELGAS2:
                    return new ELCOR2DATA(ms, Parent, this);
                case Enums.TYP.ELCOR94:
                case Enums.TYP.SIP01:
                    return new ELCOR94DATA(ms, Parent, this);
                case Enums.TYP.DATCOM:
                case Enums.TYP.uELCOR:
                    return new DATCOMDATA(ms, Parent, this);
                case Enums.TYP.DRESSERMC2:
                    return new DRESSERMC2DATA(ms, Parent, this);
                case Enums.TYP.PRISTROJOBECNY:
                    return new PRISTROJOBECNYDATA(ms, Parent, this);
                case Enums.TYP.PRISTROJMODBUS:
                    return new PRISTROJMODBUSDATA(ms, Parent, this);
                case Enums.TYP.DISPLAY:
                    return new DISPLAYDATA(ms, Parent, this);
                case Enums.TYP.UPS:
                    return new UPSDATA(ms, Parent, this);
                case Enums.TYP.HWMELCOR2:
                case Enums.TYP.HWOPTIONMELCOR2:
                case Enums.TYP.HWMAXELCOR2:
                case Enums.TYP.HWNANOELCOR:
                case Enums.TYP.HWPICOELCOR:
                case Enums.TYP.HWLITEELCOR3:
                case Enums.TYP.HWPICODATCOM:
                    return new HWMELCOR2DATA(ms, Parent, this); ;
                case Enums.TYP.STATISTIKA:
                case Enums.TYP.VYPOCTY:
                    return new VYPOCTYDATA(ms, Parent, this);
                case Enums.TYP.KONSTDATCOMRTU:
                case Enums.TYP.KONSTELCOR2:
                case Enums.TYP.KONSTDATCOM2:
                case Enums.TYP.KONSTDATCOMK4:
                case Enums.TYP.KONSTSIO:
                case Enums.TYP.KONSTDATCOMAMR2:
                case Enums.TYP.KONSTMELCOR2:
                case Enums.TYP.KONSTDATCOMAMR3:
                case Enums.TYP.KONSTMAXELCOR2:
                case Enums.TYP.KONSTNANOELCOR:
                case Enums.TYP.KONSTPICOELCOR:
                case Enums.TYP.KONSTNANOELCOR3:
                case Enums.TYP.KONSTMELCOR3:
                case Enums.TYP.KONSTLITEELCOR3:
                case Enums.TYP.KONSTPICOELCOR3:
                case Enums.TYP.KONSTULTRAPICOELCOR3:
                    // Constant-block types produce no object, and no error is raised for them.
                    return null;
                case Enums.TYP.HWDATCOMRTU:
                case Enums.TYP.HWSIO:
                    // These two hardware types are built as `SYSTEMDATCOMK4DATA` under the given
                    // parent. The type `SYSTEMDATCOMK4` just below uses the same class but always
                    // with a null parent.
                    return new SYSTEMDATCOMK4DATA(ms, Parent, this);
                case Enums.TYP.SYSTEMDATCOMK4:
                    return new SYSTEMDATCOMK4DATA(ms, null, this);
                case Enums.TYP.SYSTEMDATCOMRTU:
                case Enums.TYP.SYSTEMELCOR2:
                case Enums.TYP.SYSTEMDATCOM2:
                case Enums.TYP.SYSTEMSIO:
                case Enums.TYP.SYSTEMDATCOMAMR2:
                case Enums.TYP.SYSTEMMELCOR2:
                case Enums.TYP.SYSTEMDATCOMAMR3:
                case Enums.TYP.SYSTEMMAXELCOR2:
                case Enums.TYP.SYSTEMNANOELCOR:
                case Enums.TYP.SYSTEMPICOELCOR:
                case Enums.TYP.SYSTEMNANOELCOR3:
                case Enums.TYP.SYSTEMMELCOR3:
                case Enums.TYP.SYSTEMLITEELCOR3:
                case Enums.TYP.SYSTEMPICOELCOR3:
                case Enums.TYP.SYSTEMPICODATCOM:
                case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                    // The system classes take no parent argument at all.
                    return new SYSTEMDATA(ms, this);
                default:
                    // An unknown type raises an error message to the user through
                    // `CallOnUserRequest` before returning null.
                    CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.NEZNAMY_OBJEKT_STARY_SW_NA_PC));
                    return null;
            }

        }

        private OBJEKTDATA AddRaw(Enums.TYP Typ, OBJEKTDATA Parent)
        {
            // Builds an empty record for a new object of type `Typ`. The buffer length is taken
            // from the length of a default `SYSTEMDATA`, and the type code goes in byte 2.
            Byte[] buffer = new Byte[new SYSTEMDATA().Delka];
            buffer[2] = (byte)Typ;
            // When the new tariff format is supported, the template sets bit 4 of byte 9, which
            // the stream overload reads back as the `BitControl` bit selecting
            // `OKNOTARIFNOVYDATA`. Byte 0 is set to 10. This reads `ConstParam`, so `ConstParam`
            // must be set for this type.
            if (Typ == Enums.TYP.OKNOTARIF && ConstParam.UmiTarifNovy)
            {
                buffer[0] = 10;
                buffer[9] = (byte)(buffer[9] | (1 << 4));
            }

            // The Modbus map type is switched to the variant the system supports, in either
            // direction, so both requested codes end up as the one matching `Umi_ELCOR3`. These
            // checks read `SystemData` only for these two types.
            if (Typ == Enums.TYP.MODBUSMAPA && SystemData.Umi_ELCOR3)
            {
                Typ = Enums.TYP.MODBUSMAPA_E3;
            }
            if (Typ == Enums.TYP.MODBUSMAPA_E3 && !SystemData.Umi_ELCOR3)
            {
                Typ = Enums.TYP.MODBUSMAPA;
            }
            // Written again because the Modbus adjustment may have changed `Typ` after the first
            // write.
            buffer[2] = (byte)Typ;

            return AddRaw(new MemoryStream(buffer), Parent);
        }


        #endregion

    } // End of Class TreeStructure
}
