/*
 * Parses and rebuilds a SCADA data block made of a header followed by typed items. The stream
 * constructor clears state and parses with the short header. Deserialize reads the header, then
 * for each counted item reads a generic item header, picks a concrete item class from its Typ, and
 * jumps the stream to that item's start plus its Delka, so a class that reads less or more cannot
 * shift the next item. Serialize works the other way: it rewrites the header counters from Items
 * and appends each item's Data after a short header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Obvivo.Comms.Core.DataFabric
{
    /* ---------- Metody pro praci s tridami SCADA ---------- */

    public class SCADA
    {
        /// <summary>
        /// Clear replaces this header. Deserialize counts its Pocet down to zero. Serialize
        /// overwrites Item, Pocet and Finish before writing it.
        /// </summary>
        public PARAM.SCADA_head Head = new PARAM.SCADA_head();
        /// <summary>
        /// Items are appended in stream order. Deserialize adds to the existing list rather than
        /// replacing it, so call Clear before parsing a fresh block.
        /// </summary>
        public List<PARAM.SCADA_item> Items = new List<PARAM.SCADA_item>();

        public SCADA() { }
        /// <summary>
        /// Clear runs before parsing so the block starts empty. The stream must be positioned at a
        /// short header and is left just past the last item read.
        /// </summary>
        public SCADA(System.IO.MemoryStream memStream)
        {
            Clear();
            Deserialize(memStream, true); // SCADA v databazi ma kratkou hlavicku
        }
        
        /// <summary>
        /// Reports only the item count, e.g. "Pocet = 3" after three items were parsed.
        /// </summary>
        public override string ToString()
        {
            return "Pocet = " + Items.Count.ToString();
        }

        public void Clear()
        {
            Head = new PARAM.SCADA_head();
            Items = new List<PARAM.SCADA_item>();
        }

        /// <summary>
        /// Returns the stream position after the last parsed item; bytes after it are not read.
        /// shortHead selects the header layout passed to Head.Deserialize. Items are added without
        /// clearing the list, so two calls accumulate.
        /// </summary>
        public long Deserialize(System.IO.MemoryStream memStream, bool shortHead)
        {
            // deserializace hlavicky
            Head.Deserialize(memStream, shortHead);

            // ----- pri zprave "Vyzadej cas SCADA" prijde hlavicka s nulami
            // simuluji aby se cyklus provedl alespon 1x a ptal se na cas
            if (Head.Finish == 0 && Head.Pocet == 0) Items.Add(new PARAM.SCADA_item());
            // -----

            while (Head.Pocet > 0)
            {
                // Pocet doubles as the loop counter, so after parsing Head.Pocet is 0 and
                // Items.Count is the only record of what was read. An all-zero header yields one
                // default item and no loop pass.
                Head.Pocet--;

                // pokusi se extrahovat header
                PARAM.SCADA_item header = new PARAM.SCADA_item(memStream);

                // na zaklade headru se extrahuje cely prvek, items se priradi do Stream
                MemoryStream item = header.DataStream();

                // ulozeni prevzateho prvku do seznamu
                switch (header.Typ) {
                    // ZADNY items are told apart only by length: a Delka of 224 becomes
                    // SCADA_SYSTEMDATA, and any other value, for example 300, becomes
                    // SCADA_SYSTEM3DATA.
                    case Enums.TYP.ZADNY:
                        // v DronMB je "TYP.ZADNY", ale "fSYSTEMDATA.Compare(fSYSTEM3DATA) == true", kriterium je delka
                        if (header.Delka == 224)
                            Items.Add(new PARAM.SCADA_SYSTEMDATA(item));
                        else
                            Items.Add(new PARAM.SCADA_SYSTEM3DATA(item));
                        break;
                    // Several wire types share one item class. Each group of cases below builds
                    // the same class from the extracted item bytes.
                    case Enums.TYP.ANALOG:
                    case Enums.TYP.ANALOGVYSTUP:
                    case Enums.TYP.ANALOGINT:
                        Items.Add(new PARAM.SCADA_ANALOGDATA(item));
                        break;
                    case Enums.TYP.CITAC:
                    case Enums.TYP.IMPULSVYSTUP:
                    case Enums.TYP.CITACDOUBLE:
                    case Enums.TYP.CITACINT:
                        Items.Add(new PARAM.SCADA_CITACDATA(item));
                        break;
                    case Enums.TYP.CITACNAHR:
                    case Enums.TYP.CITACNAHRDOUBLE:
                        Items.Add(new PARAM.SCADA_CITACNAHRDATA(item));
                        break;
                    case Enums.TYP.CITACROZDIL:
                    case Enums.TYP.CITACPREPROZDIL:
                        Items.Add(new PARAM.SCADA_CITACROZDILDATA(item));
                        break;
                    case Enums.TYP.CITACPREP:
                        Items.Add(new PARAM.SCADA_CITACPREPDATA(item));
                        break;
                    case Enums.TYP.CITACPREPNAHR:
                        Items.Add(new PARAM.SCADA_CITACPREPNAHRDATA(item));
                        break;
                    case Enums.TYP.ENERGIE:
                    case Enums.TYP.ENERGIENAHR:
                        Items.Add(new PARAM.SCADA_ENERGIEDATA(item));
                        break;
                    case Enums.TYP.CITACTARIF:
                    case Enums.TYP.CITACTARIFDOUBLE:
                        Items.Add(new PARAM.SCADA_CITACTARIFDATA(item));
                        break;
                    case Enums.TYP.CITACPREPTARIF:
                        Items.Add(new PARAM.SCADA_CITACPREPTARIFDATA(item));
                        break;
                    case Enums.TYP.PRUTOK:
                        Items.Add(new PARAM.SCADA_PRUTOKDATA(item));
                        break;
                    case Enums.TYP.PRUTOKPREP:
                    case Enums.TYP.PRUTOKKOR:
                        Items.Add(new PARAM.SCADA_PRUTOKPREPDATA(item));
                        break;
                    case Enums.TYP.KOEFPREP:
                        Items.Add(new PARAM.SCADA_KOEFPREPDATA(item));
                        break;
                    case Enums.TYP.KOMPRES:
                    case Enums.TYP.KOMPRES_Z:
                    case Enums.TYP.KOMPRES_ZB:
                        Items.Add(new PARAM.SCADA_KOMPRESDATA(item));
                        break;
                    case Enums.TYP.VYHREVNOST:
                    case Enums.TYP.HUSTOTA:
                        Items.Add(new PARAM.SCADA_VYHREVNOSTDATA(item));
                        break;
                    case Enums.TYP.TIMER:
                        Items.Add(new PARAM.SCADA_TIMERDATA(item));
                        break;
                    case Enums.TYP.OKNOTARIF:
                        Items.Add(new PARAM.SCADA_OKNOTARIFDATA(item));
                        break;
                    case Enums.TYP.BINSTAV:
                    case Enums.TYP.BINARVYSTUP:
                    case Enums.TYP.BINARINT:
                        Items.Add(new PARAM.SCADA_BINSTAVDATA(item));
                        break;
                    case Enums.TYP.CHYBAZARIZENI:
                    case Enums.TYP.SUMAALARMU:
                    case Enums.TYP.SUMAVOLANI:
                        Items.Add(new PARAM.SCADA_SUMAALARMUDATA(item));
                        break;
                    case Enums.TYP.OKNO:
                        Items.Add(new PARAM.SCADA_OKNODATA(item));
                        break;
                    case Enums.TYP.SETPOINT:
                        Items.Add(new PARAM.SCADA_SETPOINTDATA(item));
                        break;
                    case Enums.TYP.CITACSTAT:
                    case Enums.TYP.CITACPREPSTAT:
                    case Enums.TYP.ANALOGTIMESTAT:
                    case Enums.TYP.PRUTOKTIMESTAT:
                        Items.Add(new PARAM.SCADA_ANALOGSTATDATA(item));
                        break;
                    case Enums.TYP.CITACSTATDOUBLE:
                        Items.Add(new PARAM.SCADA_CITACSTATDATA(item));
                        break;
                    case Enums.TYP.DIAGNOSTIKA:
                        Items.Add(new PARAM.SCADA_DIAGNOSTIKADATA(item));
                        break;
                    case Enums.TYP.KODVSTUPU:
                        Items.Add(new PARAM.SCADA_KODVSTUPUDATA(item));
                        break;
                    case Enums.TYP.MODEM:
                        Items.Add(new PARAM.SCADA_MODEMDATA(item));
                        break;
                    // An unlisted type keeps the generic header item, so an unknown type still
                    // takes a slot in Items and parsing continues past it.
                    default:
                        Items.Add(header);
                        break;
                }

                // s memStreamem se posune za jeden prvek
                memStream.Position = header.StartPosition + header.Delka;
            }

            // dokonceni cteni => na to co zbylo se nekoukne, pokud je novy typ tak se preskoci
            return memStream.Position;
        }

        /// <summary>
        /// Builds a new stream with the short header followed by each item's Data in list order.
        /// Head is changed in place as a side effect. The writer leaves the stream positioned after
        /// the last byte, so a reader has to rewind it first.
        /// </summary>
        public MemoryStream Serialize()
        {
            MemoryStream memStreamBack = new MemoryStream();          // navratova promenna s obsahem hlavicky + prvky <items>
            BinaryWriter binaryWriter = new BinaryWriter(memStreamBack);

            // vstup bude mit vzdy hlavicku HEAD_SHORT (vstupni je vzdy implicitne short)
            Head.Item = 0; // cislovani prvku ~ pouziva SYSTEM pro spojity archiv
            // The cast to UInt16 wraps above 65535 items; 65536 items would be written as a count
            // of 0.
            Head.Pocet = (UInt16)Items.Count;
            // With Finish forced to 1, a serialized block never matches the all-zero header case
            // that Deserialize handles separately.
            Head.Finish = 1;
            Head.Serialize(memStreamBack, true); // true ~ HEAD_SHORT

            // Each item contributes its Data bytes verbatim. No length or type prefix is added
            // here beyond what Data already holds.
            foreach (PARAM.SCADA_item param in Items)
                binaryWriter.Write(param.Data);

            return memStreamBack;
        }
    }
}
