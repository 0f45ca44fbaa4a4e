/*
 * Builds a SCADA address map as a list of text rows: a header row, a system-time row, then one row
 * per quantity returned by ListOfVeliciny(null). Quantities are sorted once by Oznaceni, then
 * emitted in fixed groups by Typ, so both the group order and the sort decide which row comes
 * where. A single running byte counter, adresaDB, gives each row its data-archive address; it
 * advances only for quantities with Bit_Archivovat set, by a fixed amount per group. Bit-type
 * quantities come last and use the final adresaDB as a byte base for bit addresses, with two
 * separate bit counters. Every row goes through ToLines, with arguments in the header's column
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;

#pragma warning disable CA1416
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// All counters are locals, so each call rebuilds the map from scratch. With no
            /// quantities at all, the result holds only the header and system-time rows.
            /// </summary>
            public List<string> ToSCADA()
            {
                var adresyMap = new List<string>();
                // Sorting once here puts every group below in Oznaceni order, because Where keeps
                // the source order. The ordinal, case-insensitive comparison puts "a2" before
                // "B1", since 'A' sorts before 'B' whatever the case.
                var casovky = ListOfVeliciny(null).OrderBy(o => o.Oznaceni, StringComparer.OrdinalIgnoreCase).ToList();
                // Byte offset in the data archive, starting at 0. Each row shows the value before
                // its own increment. For example, archived analog A gets 0, non-archived B gets 2,
                // and archived C also gets 2, because B did not advance it; the next archived row
                // then gets 4.
                int adresaDB = 0;
                // Counts bit quantities that have Bit_Archivovat set; it supplies the last column
                // of bit rows only.
                int formatBit = 0;
                // Counts bit quantities that have Bit_ArchivDatovy set; it is added to the bit
                // base adresaDB*8 in bit rows.
                int datatypeBit = 0;

                // Column titles for the map. Every call below passes its values in this same
                // order, so adding or moving a column means changing every ToLines call.
                adresyMap.Add(ToLines(true, "Mark",             "Name",                     "ID" ,       "Digit", "Offset", "Operating max.", "Value Type", "Size", "Unit", "Measured min.", "Measured max.", "Addr. act.", "Addr. dat. arch.", "Addr. bin. arch.",     "Description",  "Real Type")); // hlavička
                // System-time row with size 6 and no addresses. It does not touch adresaDB, so the
                // first archived quantity still starts at offset 0.
                adresyMap.Add(ToLines(true, "ST",               "Time",                     "" ,              "",      "",       "",                     "time",       "6",    "",     "",                 "",                 "",            "",                   "",                     "System time",       "time"));      // reálný čas

                //Analogové hodnoty les 2B
                foreach (ANALOGDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.ANALOG, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGVYSTUP)))
                {
                    // The typed foreach variable casts each element, so every quantity with one of
                    // these Typ values must be an ANALOGDATA or the loop throws
                    // InvalidCastException. Operating max is Offset + Digit*65535, computed in
                    // double and then narrowed to float: Digit 0.1 with Offset -10 gives -10 +
                    // 6553.5 = 6543.5.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit,  a.Offset, (float)(a.Offset + a.Digit * 65535d),   "ushort",    "2",    a.Jednotky, a.MinMericiRozsah, a.MaxMericiRozsah , a.AdrOkam,       adresaDB  , ""                   , "Description"           ,  "double"));
                    // Non-archived quantities still get a row carrying the current adresaDB, but
                    // they reserve no space.
                    if (a.Bit_Archivovat)
                    {
                        adresaDB += 2;
                    }
                }

                //Analogové hodn.Double 8B
                foreach (ANALOGDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.ANALOGINTDOUBLE)))
                {
                    // Double-valued analogs carry no ID, digit, offset or ranges, only a unit and
                    // addresses.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    "",                 "",           "",  "",                 "double",              "8",    a.Jednotky,                       "",                 "", a.AdrOkam,        adresaDB , ""                  , "Description"           , "double"));
                    if (a.Bit_Archivovat)
                    {
                        // Eight bytes are reserved per archived double, matching the Size column.
                        adresaDB += 8;
                    }
                }

                ////stavy int 2B
                foreach (ANALOGTIMESTATDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.ANALOGSTAT)))
                {
                    // ANALOGSTAT rows use the same operating-max formula and 2-byte size as plain
                    // analogs, but are read as ANALOGTIMESTATDATA.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,              a.Digit,       a.Offset, (float)(a.Offset + a.Digit * 65535d),          "ushort",         "2",    a.Jednotky,                      "",                 "", a.AdrOkam,          adresaDB , ""                   , "Description", "double"));
                    if (a.Bit_Archivovat)
                    {
                        adresaDB += 2;
                    }
                }


                //Analogové hodn.Int 2B
                foreach (ANALOGTIMESTATDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.ANALOGTIMESTAT)))
                {
                    // ANALOGTIMESTAT rows report Size 2 and type ushort.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,            a.Digit, a.Offset, (float)(a.Offset + a.Digit * 65535d),       "ushort",         "2",    a.Jednotky,                     "",                 "", a.AdrOkam,          adresaDB , ""                   , "Description", "double"));
                    if (a.Bit_Archivovat)
                    {
                        // The counter moves 6 bytes for each archived entry of this group, so the
                        // next archived address is 6 past this one, not 2.
                        adresaDB += 6;
                    }
                }

                //Citace
                foreach (CITACPRETOCENIDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITAC, Enums.TYP.CITACINT, Enums.TYP.IMPULSVYSTUP)))
                {
                    // Counters have no offset column. Operating max is Digit*999999999, so Digit
                    // 0.01 gives 9999999.99.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * 999999999d,    "ulong",         "4",    a.Jednotky,                     "",                 "", a.AdrOkam,        adresaDB , ""                   , "Description",  "ulong"));
                    if (a.Bit_Archivovat)
                    {
                        // Four bytes per archived counter, matching the ulong size of 4 shown in
                        // the row.
                        adresaDB += 4;
                    }
                }

                //Citace
                foreach (CITACDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACDOUBLE)))
                {
                    // Operating max here is Digit*(Pretoceni - 1). For example, Pretoceni 1000000
                    // and Digit 0.001 give 999999*0.001 = 999.999.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * (a.Pretoceni - 1u),    "double",         "8",                         a.Jednotky,                     "",                 "", a.AdrOkam,        adresaDB , ""              , "Description",  "double"));
                    if (a.Bit_Archivovat)
                    {
                        // Eight bytes per archived double counter.
                        adresaDB += 8;
                    }
                }

                //Citace kor
                foreach (CITACKORDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACKOR)))
                {
                    // CITACKOR uses the same rollover-based operating max and 8-byte double layout
                    // as CITACDOUBLE.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * (a.Pretoceni - 1u),    "double",         "8",                         a.Jednotky,                     "",                 "", a.AdrOkam,        adresaDB , ""              , "Description",  "double"));
                    if (a.Bit_Archivovat)
                    {
                        adresaDB += 8;
                    }
                }


                //Citace nahr
                foreach (CITACNAHRDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACNAHR)))
                {
                    // Same 4-byte ulong layout and Digit*999999999 maximum as the plain counters,
                    // for CITACNAHR.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * 999999999d,    "ulong",         "4",    a.Jednotky,                     "",                 "", a.AdrOkam,        adresaDB , ""                   , "Description",  "ulong"));
                    if (a.Bit_Archivovat)
                    {
                        adresaDB += 4;
                    }
                }

                //Citace nahr
                foreach (CITACNAHRDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACNAHRDOUBLE)))
                {
                    // The double variant of CITACNAHR takes its maximum from Pretoceni, like
                    // CITACDOUBLE.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * (a.Pretoceni - 1u),    "double",         "8",                         a.Jednotky,                     "",                 "", a.AdrOkam,        adresaDB , ""              , "Description",  "double"));
                    if (a.Bit_Archivovat)
                    {
                        adresaDB += 8;
                    }
                }

                //Citace stat
                foreach (CITACSTATDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACSTAT)))
                {
                    // Statistic counters leave operating max empty and report a ulong of size 4.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    "",    "ulong",         "4",    a.Jednotky,                     "",                 "", a.AdrOkam,        adresaDB , ""                   , "Description",  "ulong"));
                    if (a.Bit_Archivovat)
                    {
                        // Each archived entry of this group advances the counter by 5 bytes, one
                        // more than the Size column.
                        adresaDB += 5;
                    }
                }

                //Citace stat
                foreach (CITACSTATDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACSTATDOUBLE)))
                {
                    // Double statistic counters report Size 8.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    "",    "double",         "8",                         a.Jednotky,                     "",                 "", a.AdrOkam,        adresaDB , ""              , "Description",  "double"));
                    if (a.Bit_Archivovat)
                    {
                        // The advance here is 9 bytes per archived entry.
                        adresaDB += 9;
                    }
                }



                //Timer 4B
                foreach (TIMERDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.TIMER)))
                {
                    // Timers carry no digit, unit or ranges; only the ID and the addresses are
                    // filled.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,        "",       "",          "",    "ulong",         "4",    "", "", "",      a.AdrOkam,  adresaDB,        ""                   , "Description",  "ulong"));
                    // Four bytes per archived timer.
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                //Citace prep 8B
                foreach (CITACPREPDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACPREP)))
                {
                    // Changeover counters are doubles of size 8, but their maximum still uses the
                    // Digit*999999999 formula.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * 999999999d,    "double",         "8",      a.Jednotky,   "",     "", a.AdrOkam,        adresaDB , ""                   , "Description",  "double"));
                    if (a.Bit_Archivovat)
                        adresaDB += 8;
                }

                //Citace prep nahr 8B
                foreach (CITACPREPNAHRDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACPREPNAHR)))
                {
                    // Same layout as CITACPREP, read as CITACPREPNAHRDATA.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * 999999999d,    "double",         "8", a.Jednotky, "", "", a.AdrOkam,        adresaDB , ""              , "Description",  "double"));
                    if (a.Bit_Archivovat)
                        adresaDB += 8;
                }

                //Citace prep stat 8B
                foreach (CITACSTATDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACPREPSTAT)))
                {
                    // CITACPREPSTAT elements are read as CITACSTATDATA, so they must be instances
                    // of that class.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    "",    "double",         "8", a.Jednotky,                     "", "", a.AdrOkam,        adresaDB , ""              , "Description",  "double"));
                    // Advances by 9 bytes per archived entry, like CITACSTATDOUBLE.
                    if (a.Bit_Archivovat)
                        adresaDB += 9;
                }

                //Citace rozdil 4
                foreach (CITACROZDILDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACROZDIL)))
                {
                    // Difference counters use the 4-byte ulong layout with the Digit*999999999
                    // maximum.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * 999999999d,     "ulong",  "4", a.Jednotky, "", "", a.AdrOkam,        adresaDB , ""              , "Description",  "ulong"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                //Citace prep rozdil 4
                foreach (CITACROZDILDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACPREPROZDIL)))
                {
                    // CITACPREPROZDIL shares the CITACROZDILDATA type and the 4-byte layout.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * 999999999d,    "ulong", "4", a.Jednotky, "", "", a.AdrOkam,        adresaDB , ""                   , "Description",  "ulong"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                //Citace tarif 4
                foreach (CITACTARIFDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACTARIF)))
                {
                    // Tariff counters come in three groups; this one is ulong with 4 bytes.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * 999999999d,    "ulong", "4", a.Jednotky, "", "", a.AdrOkam,       adresaDB , ""              , "Description",  "ulong"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                //Citace tarif 8double
                foreach (CITACTARIFDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACTARIFDOUBLE)))
                {
                    // The double tariff variant reserves 8 bytes but keeps the Digit*999999999
                    // maximum.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * 999999999d,    "double", "8", a.Jednotky, "", "", a.AdrOkam,      adresaDB , ""              , "Description",  "double"));
                    if (a.Bit_Archivovat)
                        adresaDB += 8;
                }

                //Citace prep tarif 8
                foreach (CITACTARIFDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.CITACPREPTARIF)))
                {
                    // CITACPREPTARIF rows match the double tariff layout exactly.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,    a.Digit, "",    a.Digit * 999999999d,    "double", "8", a.Jednotky, "", "", a.AdrOkam,      adresaDB , ""              , "Description",  "double"));
                    if (a.Bit_Archivovat)
                        adresaDB += 8;
                }

                //Energie 8B
                foreach (ENERGIEDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.ENERGIE)))
                {
                    // Energy rows have no digit or maximum, only a unit and 8 bytes of double.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, "",    "",    "",    "double",       "8", a.Jednotky, "", "", a.AdrOkam,   adresaDB , ""              , "Description",  "double"));
                    if (a.Bit_Archivovat)
                        adresaDB += 8;
                }

                //Energie nahr 8B
                foreach (ENERGIEDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.ENERGIENAHR)))
                {
                    // ENERGIENAHR uses the same ENERGIEDATA layout.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, "",    "",    "",    "double",       "8", a.Jednotky, "", "", a.AdrOkam,       adresaDB , ""              , "Description",  "double"));
                    if (a.Bit_Archivovat)
                        adresaDB += 8;
                }

                //Průtok 4B
                foreach (PRUTOKDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.PRUTOK)))
                {
                    // Flows are floats of size 4 with a digit and a unit, but no operating max.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev ,                   a.IDVDatabazi,    a.Digit, "",   "",    "float",         "4", a.Jednotky, "", "", a.AdrOkam,        adresaDB , ""                   ,  "Description",  "float"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                //Průtok stat 4B
                foreach (ANALOGTIMESTATDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.PRUTOKSTAT)))
                {
                    // PRUTOKSTAT is read as ANALOGTIMESTATDATA and laid out as a 4-byte float.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, a.Digit, "", "",    "float",         "4", a.Jednotky,  "", "", a.AdrOkam,        adresaDB , ""                   , "Description",  "float"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                //Průtok timestat 8B
                foreach (ANALOGTIMESTATDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.PRUTOKTIMESTAT)))
                {
                    // PRUTOKTIMESTAT rows report float size 4.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, a.Digit, "", "",    "float",         "4", a.Jednotky, "", "", a.AdrOkam,        adresaDB , ""                   , "Description",  "float"));
                    // The counter moves 8 bytes per archived entry of this group.
                    if (a.Bit_Archivovat)
                        adresaDB += 8;
                }


                //Průtok kor 4B
                foreach (PRUTOKPREPDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.PRUTOKKOR)))
                {
                    // PRUTOKKOR and PRUTOKPREP both use PRUTOKPREPDATA and the 4-byte float
                    // layout.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, a.Digit, "", "",    "float",  "4", a.Jednotky, "", "", a.AdrOkam,        adresaDB , ""                   , "Description",  "float"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }


                //Průtok prep 4B
                foreach (PRUTOKPREPDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.PRUTOKPREP)))
                {
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,  a.Digit, "", "",    "float",    "4", a.Jednotky, "", "", a.AdrOkam,        adresaDB , ""                   , "Description",  "float"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                //Koefprep 4B
                foreach (KOEFPREPDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.KOEFPREP)))
                {
                    // Coefficient rows carry no digit, unit or ranges.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, "", "", "",    "float",         "4", "", "", "", a.AdrOkam,       adresaDB , ""                   , "Description",  "float"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }
                //kompres 4B
                foreach (KOMPRESDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.KOMPRES)))
                {
                    // The three compressibility groups (KOMPRES, KOMPRES_Z, KOMPRES_ZB) share
                    // KOMPRESDATA and the 4-byte float layout. Each still forms its own group, so
                    // all KOMPRES rows come before any KOMPRES_Z row.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi,  "", "", "",    "float",   "4", "", "", "", a.AdrOkam,       adresaDB , ""                   , "Description",  "float"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                //kompres z 4B
                foreach (KOMPRESDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.KOMPRES_Z)))
                {
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, "", "", "",    "float",  "4", "", "", "", a.AdrOkam,       adresaDB , ""                   , "Description",  "float"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                //kompres zb 4B
                foreach (KOMPRESDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.KOMPRES_ZB)))
                {
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, "", "", "",    "float", "4", "", "", "", a.AdrOkam,      adresaDB , ""                   , "Description",  "float"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                // Výhřevnost / hustota 4B
                foreach (VYHREVNOSTDATA a in casovky.Where(t => t.Typ.In(Enums.TYP.VYHREVNOST, Enums.TYP.HUSTOTA)))
                {
                    // One loop handles two Typ values, so VYHREVNOST and HUSTOTA rows interleave
                    // in Oznaceni order instead of forming two blocks.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, "", "",  "",    "float",   "4", "", "", "", a.AdrOkam   , adresaDB , ""              , "Description",  "float"));
                    if (a.Bit_Archivovat)
                        adresaDB += 4;
                }

                // Okno 1B
                foreach (VELICINADATA a in casovky.Where(t => t.Typ.In(Enums.TYP.OKNOTARIF)))
                {
                    // Tariff windows report a 1-byte byte value.
                    adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, "", "", "",    "byte",    "1", "", "", "", a.AdrOkam   , adresaDB , ""              , "Description",  "byte"));
                    // Each archived window still moves the counter by 2 bytes.
                    if (a.Bit_Archivovat)
                        adresaDB += 2;
                }


                //Diagnostika 4B nebo 8B
                foreach (DIAGNOSTIKADATA a in casovky.Where(t => t.Typ.In(Enums.TYP.DIAGNOSTIKA)))
                {
                    // The flag is read for each element; either branch writes exactly one row and
                    // reserves the matching 8 or 4 bytes.
                    if (ConstParam.UmiBytCORTEX)
                    {
                        // With UmiBytCORTEX set, diagnostics are 8-byte doubles.
                        adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, "", "",  "",    "double",       "8", "", "", "", a.AdrOkam   , adresaDB , ""                   , "Description",  "double"));
                        if (a.Bit_Archivovat)
                            adresaDB += 8;
                    }
                    else
                    {
                        // Otherwise diagnostics are 4-byte floats.
                        adresyMap.Add(ToLines(a.Bit_Archivovat, a.Oznaceni,             a.Nazev,                    a.IDVDatabazi, "", "",  "",    "float",   "4", "", "", "", a.AdrOkam   , adresaDB , ""                   , "Description",  "float"));
                        if (a.Bit_Archivovat)
                            adresaDB += 4;
                    }
                }

                //Bity
                foreach (VELICINADATA a in casovky.Where(t => t.Typ.In(Enums.TYP.BINSTAV, Enums.TYP.BINARVYSTUP,Enums.TYP.BINARINT, Enums.TYP.CHYBAZARIZENI, Enums.TYP.SUMAALARMU, Enums.TYP.SUMAVOLANI, Enums.TYP.OKNO, Enums.TYP.SETPOINT)))
                {
                    // All bit kinds share one group, so they interleave by Oznaceni. The first
                    // argument is true if either archive flag is set. The current address is a bit
                    // address, the status byte address times 8 plus AdrOkam: base 100 and AdrOkam
                    // 3 give 803. The data-archive bit address starts right after all byte-sized
                    // archived values. The + operators evaluate left to right, so adresaDB 40 with
                    // datatypeBit 2 becomes 322 and then "322", not "3202".
                    adresyMap.Add(ToLines(a.Bit_Archivovat || a.Bit_ArchivDatovy, a.Oznaceni,            a.Nazev,                    a.IDVDatabazi, "", "",  "",    "bit",         "1", "", "", "", SystemData.AdrOkamBinaruStatusu * 8 + a.AdrOkam , a.Bit_ArchivDatovy  ? (adresaDB*8)+datatypeBit+"" :"",           a.Bit_Archivovat ? formatBit +"" :"", "Description",  "bit"));
                    // The increment comes after the row is written, so the first data-archived bit
                    // gets offset 0 from the base. adresaDB itself never moves in this loop.
                    if (a.Bit_ArchivDatovy)
                        datatypeBit++;

                    // This counter is separate from datatypeBit. A bit with only Bit_Archivovat
                    // set gets a binary-archive number but an empty data-archive column, and the
                    // reverse holds for Bit_ArchivDatovy alone.
                    if (a.Bit_Archivovat)
                        formatBit = formatBit+1;

                }
                // Rows come back in emission order: header, system time, then groups in the order
                // of the loops above.
                return adresyMap;
            }
        }
    }
}
