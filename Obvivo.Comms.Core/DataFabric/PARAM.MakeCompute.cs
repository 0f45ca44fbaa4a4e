/*
 * Turns an equation string into the parallel Operand, Operator and Priorita lists of MathRozklad,
 * and turns those lists back into text. DekodujRovnici reads the tokens once. It maps each
 * operator to an operator plus a priority class, each number to a value operand and each tag name
 * to a typed pointer operand. Unary operators are written as a placeholder left operand followed
 * by the operator, so the lists keep the pattern operand, operator, operand. Parentheses are not
 * stored as items: the Priorita entries carry bracket depths, and ZlozRovnici turns those depths
 * back into parentheses.
 */
using System;
using System.Linq;
using static Obvivo.Comms.Core.Enums;
using System.Globalization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class MathRozklad // Rozklad matamickych vyrazu na operatory, operandy a cisla
        {
            /// <summary>
            /// Brackets is reset here but the lists are not, so decoding appends to whatever they
            /// already hold. Most problems are added to ListChyb and decoding goes on with the next
            /// token, rather than stopping.
            /// </summary>
            internal void DekodujRovnici(string Rovnice) //
            {
                // Brackets is the running parenthesis depth while tokens are read. It must be back
                // at zero after the last token.
                var tokens = RegularnyVyrazTokens(Rovnice);
                Brackets = 0;

                // The count checks below rely on one rule. Operand.Count == Priorita.Count means
                // no operand is waiting for an operator, which holds at the start or right after
                // an operator. Operand.Count > Priorita.Count means the last item added was an
                // operand.
                for (var index = 0; index < tokens.Count; index++)
                {
                    // A fresh descriptor for each token, so fields set while handling an earlier
                    // token, such as Index 3, are not carried over.
                    TYPOPERAND adTypOperandu = new TYPOPERAND();

                    switch(tokens[index])   // Prevod znaku v RozUkol.STAV na matematicke operace
                    {
                        // "if" and "else" are dropped entirely and add nothing to the lists.
                        case "if":   continue;
                        case "else": continue;
                        case "(": 
                            // An opening bracket right after an operand, as in "2(x+1)", gets an
                            // implicit multiplication so that operands and operators still
                            // alternate. It is added before Brackets is raised, so it sits at the
                            // outer depth. Its priority is PSOUCIN, not SOUCIN, so ZlozRovnici
                            // prints no "*" for it.
                            if (Operand.Count > Priorita.Count)  // Tady muze byt i rovnice  "(" +...  a to by melo zustat v poradku Priorita[ index ]. Brackets  i pri nasobeni jen nula 
                            {
                                Operator.Add(TYPOPERATOR.NASOBENI);
                                Priorita.Add(new TYPPRIORITA( Brackets, Enums.TYPPRIORITA.PSOUCIN, 0 ));
                            }
                            Brackets++;
                            continue;
                        case ")":
                            // A closing bracket with no open one is recorded as an error and
                            // leaves the depth at zero, so Brackets never goes negative.
                            if (Brackets == 0) ListChyb.Add( TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_PRAVA_ZAVORKA, null);
                            else Brackets--;
                            continue;
                        case "+":
                        // "+" and "++" both become a single binary plus in the SOUCET class.
                        case "++": PridejOperator(TYPOPERATOR.PLUS,    Enums.TYPPRIORITA.SOUCET);  continue;
                        case "-":  
                        case "+-": 
                        case "-+": 
                        case "--": 
                            // All four spellings count as one minus. With no pending operand the
                            // minus is unary. It is stored as the value -1 multiplied by the next
                            // operand at UNARNI priority: "-5" gives operands -1 and 5 joined by
                            // NASOBENI.
                            if (Operand.Count == Priorita.Count) // na pocatku nebo po operatoru - unarni minus pricteme 0
                            {
                                adTypOperandu.Oper = TYPOPER.HODNOTA;
                                adTypOperandu.Val = TYPVAL.LONG;
                                PridejOperand( adTypOperandu, TYP.ZADNY, 0, -1);     
                                PridejOperator(TYPOPERATOR.NASOBENI, Enums.TYPPRIORITA.UNARNI);
                            }
                            else
                            {
                                // Otherwise it is binary subtraction, in the same SOUCET class as
                                // plus.
                                PridejOperator( TYPOPERATOR.MINUS, Enums.TYPPRIORITA.SOUCET); 
                            }
                            continue;
                        // Binary operators only append an operator with its priority class. "*",
                        // "/" and "%" share SOUCIN.
                        case "*":   PridejOperator(TYPOPERATOR.NASOBENI, Enums.TYPPRIORITA.SOUCIN);  continue;
                        case "/":   PridejOperator(TYPOPERATOR.DELENI,   Enums.TYPPRIORITA.SOUCIN);  continue;
                        case "%":   PridejOperator(TYPOPERATOR.MODULO,   Enums.TYPPRIORITA.SOUCIN);  continue;
                        // The four order comparisons share MENSI, "==" and "!=" share ROVNO, and
                        // both shifts use SHIFT.
                        case ">":   PridejOperator(TYPOPERATOR.VETSI,    Enums.TYPPRIORITA.MENSI);   continue; 
                        case "<":   PridejOperator(TYPOPERATOR.MENSI,    Enums.TYPPRIORITA.MENSI);   continue;
                        case "<<":  PridejOperator(TYPOPERATOR.SHIFTLEFT, Enums.TYPPRIORITA.SHIFT);  continue;
                        case ">>":  PridejOperator(TYPOPERATOR.SHIFTRIGHT,Enums.TYPPRIORITA.SHIFT);  continue;
                        case "<=":  PridejOperator(TYPOPERATOR.MENSIROVNO,Enums.TYPPRIORITA.MENSI);  continue;
                        case ">=":  PridejOperator(TYPOPERATOR.VETSIROVNO,Enums.TYPPRIORITA.MENSI);  continue;
                        // Assignment is rejected: the token is recorded as an error and adds no
                        // operator.
                        case "=":   ListChyb.Add( TYPEERRORCOMMUNICATION.ROVNICE_NE_PRIRAZOVAT, null);  continue;
                        case "==":  PridejOperator(TYPOPERATOR.ROVNO,    Enums.TYPPRIORITA.ROVNO);   continue; 
                        case "!=":  PridejOperator(TYPOPERATOR.NEROVNO,  Enums.TYPPRIORITA.ROVNO);   continue; 
                        case "!":  
                            // Unary operators get a placeholder left operand (NEOBSAZENO, Index 3,
                            // marked as a mask), so the real operand stays on the right: "!x"
                            // becomes placeholder, LOGNEGACE, x. Val is BIT here, LONG for "~" and
                            // DOUBLE for log and ln.
                            adTypOperandu.Oper = TYPOPER.NEOBSAZENO;
                            adTypOperandu.Val  = TYPVAL.BIT;
                            adTypOperandu.Index = 3;       // maska  
                            PridejOperand( adTypOperandu, TYP.ZADNY, 0, 0);     
                            PridejOperator(TYPOPERATOR.LOGNEGACE, Enums.TYPPRIORITA.UNARNI);
                            // A "!" as the last token gets its own error, on top of the general
                            // missing-operand error added after the loop.
                            if (index == tokens.Count-1) ListChyb.Add( TYPEERRORCOMMUNICATION.ROVNICE_NEGACE_NA_KONCI, null);
                            continue;
                        case "&":   
                            // "&", "&&", "|" and "||" each add a specific error when they are the
                            // last token. "^" has no such check, so a trailing "^" only triggers
                            // the general missing-operand error after the loop.
                            PridejOperator(TYPOPERATOR.BITAND,    Enums.TYPPRIORITA.BAND);
                            if (index == tokens.Count-1) ListChyb.Add( TYPEERRORCOMMUNICATION.ROVNICE_AND_NA_KONCI, null);
                            continue;
                        case "&&":
                            PridejOperator(TYPOPERATOR.LOGAND,    Enums.TYPPRIORITA.LAND);
                            if (index == tokens.Count-1) ListChyb.Add( TYPEERRORCOMMUNICATION.ROVNICE_AND_NA_KONCI, null);
                            continue;
                        case "|":   
                            PridejOperator(TYPOPERATOR.BITOR,    Enums.TYPPRIORITA.BOR);
                            if (index == tokens.Count-1) ListChyb.Add( TYPEERRORCOMMUNICATION.ROVNICE_OR_NA_KONCI, null);
                            continue;
                        case "||":  
                            PridejOperator(TYPOPERATOR.LOGOR,     Enums.TYPPRIORITA.LOR); 
                            if (index == tokens.Count-1) ListChyb.Add( TYPEERRORCOMMUNICATION.ROVNICE_OR_NA_KONCI, null);
                            continue;
                        case "^":   PridejOperator(TYPOPERATOR.BITXOR,    Enums.TYPPRIORITA.BXOR);  continue; 
                        // Bitwise NOT uses the same placeholder pattern, with a LONG placeholder.
                        case "~":
                            adTypOperandu.Oper = TYPOPER.NEOBSAZENO;
                            adTypOperandu.Val  = TYPVAL.LONG;
                            adTypOperandu.Index = 3;       // maska  
                            PridejOperand( adTypOperandu, TYP.ZADNY, 0, 0);     
                            PridejOperator(TYPOPERATOR.BOTNEGACE, Enums.TYPPRIORITA.UNARNI);  continue;
                        // log and ln use the placeholder pattern with DOUBLE. So "log(x)" becomes
                        // placeholder, MATHLOG10, then the bracketed x at depth one.
                        case "log":
                            adTypOperandu.Oper = TYPOPER.NEOBSAZENO;
                            adTypOperandu.Val  = TYPVAL.DOUBLE;
                            adTypOperandu.Index = 3;       // maska  
                            PridejOperand( adTypOperandu, TYP.ZADNY, 0, 0);     
                            PridejOperator(TYPOPERATOR.MATHLOG10, Enums.TYPPRIORITA.UNARNI); 
                            continue;
                        case "ln":
                            adTypOperandu.Oper = TYPOPER.NEOBSAZENO;
                            adTypOperandu.Val  = TYPVAL.DOUBLE;
                            adTypOperandu.Index = 3;       // maska  
                            PridejOperand( adTypOperandu, TYP.ZADNY, 0, 0);     
                            PridejOperator(TYPOPERATOR.MATHLN, Enums.TYPPRIORITA.UNARNI);    
                            continue;
                        case "pow":
                            // pow and dew are stored only as an operator with FUNCT priority, with
                            // no placeholder. The "," or ";" between their arguments is dropped
                            // further down while the newest priority entry is FUNCT.
                            PridejOperator(TYPOPERATOR.MATHPOW, Enums.TYPPRIORITA.FUNCT);    
                            continue;
                        case "dew":
                            PridejOperator(TYPOPERATOR.DEWPOINT, Enums.TYPPRIORITA.FUNCT);    
                            continue;
                    }

                    // Rozdelit token na Nahrady (EROVNICE.IND_TYPE IND_NAHRADA) a Nazev (napr i'Fo)
                    var nahrady = Nahrady(tokens[ index ], Constants.RovniceNahrady.Select(t => t.Key).ToArray());
                    // This applies only when Nahrady splits the token into at least two parts. A
                    // first part other than "1" is pushed as a LONG value operand, and uint.Parse
                    // throws if it is not an unsigned integer. The token is then replaced by the
                    // text of the RovniceNahrady entry keyed by the second part, which the number
                    // parsing below reads.
                    if (nahrady.Count >= 2)
                    {
                        if (nahrady[0] != "1")
                        {
                            adTypOperandu.Oper = TYPOPER.HODNOTA;
                            adTypOperandu.Val = TYPVAL.LONG;
                            PridejOperand(adTypOperandu, TYP.ZADNY, 0, uint.Parse(nahrady[0]));
                        }
                        tokens[index] = Constants.RovniceNahrady[nahrady[1]].ToString();
                    }
                    
                    // Provedeni prislusne matematicke operace
                    if (long.TryParse(tokens[index], out long cislo))
                    {
                        // Whole numbers in long range become LONG values: "42" gives 42.
                        adTypOperandu.Oper = TYPOPER.HODNOTA;
                        adTypOperandu.Val = TYPVAL.LONG;
                        PridejOperand(adTypOperandu, TYP.ZADNY, 0, cislo);
                    }
                    else if (double.TryParse(tokens[index].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double cisloD))
                    {
                        // Text that long.TryParse rejects but that parses as a floating number
                        // becomes a FLOAT value. Either "," or "." can be the separator: "1,5"
                        // turns into "1.5" and gives 1.5, and "1e3" gives 1000. With
                        // NumberStyles.Float, "0x" text fails here and goes on to the hex test.
                        adTypOperandu.Oper = TYPOPER.HODNOTA;
                        adTypOperandu.Val = TYPVAL.FLOAT;
                        PridejOperand(adTypOperandu, TYP.ZADNY, 0, cisloD);
                    }
                    else if (tokens[index].StartsWith("0x") && int.TryParse(tokens[index].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int cisloX))
                    {
                        // Hex needs the "0x" prefix and the rest must parse as an int: "0x1F"
                        // gives 31, stored as LONG.
                        adTypOperandu.Oper = TYPOPER.HODNOTA;
                        adTypOperandu.Val = TYPVAL.LONG;
                        PridejOperand(adTypOperandu, TYP.ZADNY, 0, cisloX);
                    }
                    else   // proved se jedna se o promenou nebo konstantu a ziskej adresu jednotlivych entit
                    {
                        // Anything else is treated as a tag name. pt starts as a plain pointer and
                        // is changed only by the d, imp and dimp prefixes.
                        TYP Typ = TYP.ZADNY;
                        TYPOPER pt = TYPOPER.POINTER;
                        byte adCislo = 0;

                        // i'Fo , i'td_0
                        if (JeDeltaVelicina(tokens[index], "i", out adCislo) || tokens[index] == "i")
                        {
                            // The "i" prefix is cut off, and a placeholder plus FLOATTOLONG is
                            // queued before the operand, so the tag that follows is converted. A
                            // bare "i" leaves an empty token, which is skipped without error; the
                            // conversion then applies to whatever comes next, such as a bracket.
                            tokens[index] = tokens[index].Substring("i".Length);
                            adTypOperandu.Oper = TYPOPER.NEOBSAZENO;
                            adTypOperandu.Val = TYPVAL.LONG;
                            adTypOperandu.Index = 3;       // maska  
                            PridejOperand(adTypOperandu, TYP.ZADNY, 0, 0);
                            PridejOperator(TYPOPERATOR.FLOATTOLONG, Enums.TYPPRIORITA.UNARNI);
                        }

                        // f'Td_0
                        if (JeDeltaVelicina(tokens[index], "f", out adCislo) || tokens[index] == "f")
                        {
                            // Same pattern for "f" with LONGTOFLOAT. Each prefix check runs on the
                            // token already shortened by the earlier ones, so prefixes are removed
                            // in the order i, f, dbl, d, imp, dimp.
                            tokens[index] = tokens[index].Substring("f".Length);
                            adTypOperandu.Oper = TYPOPER.NEOBSAZENO;
                            adTypOperandu.Val = TYPVAL.FLOAT;
                            adTypOperandu.Index = 3;       // maska  
                            PridejOperand(adTypOperandu, TYP.ZADNY, 0, 0);
                            PridejOperator(TYPOPERATOR.LONGTOFLOAT, Enums.TYPPRIORITA.UNARNI);
                        }

                        // dbl'Td_0
                        if (JeDeltaVelicina(tokens[index], "dbl", out adCislo) || tokens[index] == "dbl")
                        {
                            tokens[index] = tokens[index].Substring("dbl".Length);
                            adTypOperandu.Oper = TYPOPER.NEOBSAZENO;
                            adTypOperandu.Val = TYPVAL.DOUBLE;
                            adTypOperandu.Index = 3;       // maska  
                            PridejOperand(adTypOperandu, TYP.ZADNY, 0, 0);
                            PridejOperator(TYPOPERATOR.TODOUBLE, Enums.TYPPRIORITA.UNARNI);
                        }

                        // d'td_0
                        if (JeDeltaVelicina(tokens[index], "d", out adCislo))
                        {
                            // "d" has no bare form. It only changes pt, which matters only for the
                            // timer and counter cases below.
                            tokens[index] = tokens[index].Substring("d".Length);
                            pt = TYPOPER.DELTAPOINTER;
                        }

                        // imp'td_0
                        if (JeDeltaVelicina(tokens[index], "imp", out adCislo))
                        {
                            // "imp" sets pt to IMPPOINTER. For counters this also switches the
                            // value type to DOUBLE below.
                            tokens[index] = tokens[index].Substring("imp".Length);
                            pt = TYPOPER.IMPPOINTER;
                        }

                        // dimp'td_0
                        if (JeDeltaVelicina(tokens[index], "dimp", out adCislo))
                        {
                            // "dimp" sets pt to DELTAIMPPOINTER, which counters also read as
                            // DOUBLE.
                            tokens[index] = tokens[index].Substring("dimp".Length);
                            pt = TYPOPER.DELTAIMPPOINTER;
                        }

                        // NajdiTypZnacky splits what is left of the token into a tag type and a
                        // number through ref adCislo. adCislo goes in holding whatever the last
                        // JeDeltaVelicina call left in it.
                        Typ = NajdiTypZnacky(tokens[index], ref adCislo);  // rozdel Znacku na typ a cislo  I'CO , td_0, ...
                        // Reset so that the placeholder fields set by the i, f or dbl branches are
                        // not carried into the pointer operand.
                        adTypOperandu = new TYPOPERAND();

                        switch(Typ)
                        {   
                            // ukazatele typu FLOAT    
                            case TYP.ANALOG:
                            // Float-valued tags always use a plain POINTER, so any d, imp or dimp
                            // prefix has no effect on them. The tag number goes in as Cislo, which
                            // ZlozRovnici prints plus one.
                            case TYP.PRUTOK:
                            case TYP.PRUTOKPREP:
                            case TYP.KOEFPREP:
                            case TYP.KOMPRES:
                            case TYP.IMPULSVYSTUP:
                            case TYP.DIAGNOSTIKA:
                            case TYP.ROVNICE:
                            case TYP.KOMPRES_Z:
                            case TYP.KOMPRES_ZB:
                            case TYP.VYHREVNOST:
                            case TYP.ANALOGSTAT:
                            case TYP.PRUTOKSTAT:
                            case TYP.PRUTOKKOR:
                            case TYP.HUSTOTA:
                                adTypOperandu.Oper = TYPOPER.POINTER;
                                adTypOperandu.Val  = TYPVAL.FLOAT;
                                PridejOperand( adTypOperandu, Typ, adCislo, 0);     // ziskej specificke cislo   params
                                continue;

                            // ukazatele typu Double
                            case TYP.ANALOGINTDOUBLE:
                                // The only double-valued tag type, also read through a plain
                                // pointer.
                                adTypOperandu.Oper = TYPOPER.POINTER;
                                adTypOperandu.Val  = TYPVAL.DOUBLE;
                                PridejOperand( adTypOperandu, Typ, adCislo, 0);
                                continue;

                            // ukazatele typu BIT    
                            case TYP.BINSTAV:
                            // Bit-valued tags, read through a plain pointer.
                            case TYP.KONTROLAVSTUPU:
                            case TYP.KODVSTUPU:
                            case TYP.SETPOINT:
                                adTypOperandu.Oper = TYPOPER.POINTER;
                                adTypOperandu.Val = TYPVAL.BIT;
                                PridejOperand( adTypOperandu, Typ, adCislo, 0);     // ziskej specificke cislo   params
                                continue;

                            // ukazatele typu LONG    
                            case TYP.TIMER:
                            // Timers and tariff windows follow the prefix through pt but always
                            // stay LONG, even with imp.
                            case TYP.OKNOTARIF:
                                adTypOperandu.Oper = pt;
                                adTypOperandu.Val  = TYPVAL.LONG;
                                PridejOperand( adTypOperandu, Typ, adCislo, 0);     // ziskej specificke cislo   params
                                continue;

                            case TYP.CITAC:
                            case TYP.CITACPREP:
                            case TYP.CITACNAHR:
                            case TYP.CITACPREPNAHR:
                            case TYP.CITACKOR:
                            case TYP.CITACDOUBLE:
                            case TYP.CITACNAHRDOUBLE:
                            case TYP.CITACTARIF:  
                            case TYP.CITACPREPTARIF:
                            case TYP.CITACROZDIL:
                            case TYP.CITACPREPROZDIL:   
                            case TYP.ENERGIE:
                            case TYP.ENERGIENAHR:
                            case TYP.CITACTARIFDOUBLE:
                            case TYP.CITACSTAT:
                            case TYP.CITACPREPSTAT:
                            case TYP.CITACSTATDOUBLE:
                                    // Counters follow the prefix through pt. imp and dimp read
                                    // them as DOUBLE, while plain and d read them as LONG.
                                    adTypOperandu.Oper = pt;
                                    adTypOperandu.Val  = (pt==TYPOPER.IMPPOINTER || pt==TYPOPER.DELTAIMPPOINTER) ? TYPVAL.DOUBLE : TYPVAL.LONG;      // Double pro IMPPOINTER a DELTAIMPPOINTER
                                    PridejOperand( adTypOperandu, Typ, adCislo, 0);     // ziskej specificke cislo   params
                                continue;

                            // ukazatele na technologii bez param
                            case TYP.TLAKELGAS:
                            // These types, and any type not listed in the switch, leave it by
                            // break. They then reach the unrecognized-token handling below, which
                            // adds a zero operand and an error.
                            case TYP.TEPLOTAELGAS:
                            case TYP.AI7:
                            case TYP.DIO8:
                            case TYP.AO2:
                            case TYP.UPS:
                            case TYP.CTECKAVSTUPU:
                            case TYP.DISPLAY:
                            case TYP.OKNO:
                            case TYP.ANALOGVYSTUP:
                            case TYP.BINARVYSTUP:
                            case TYP.BINARINT:
                            case TYP.ANALOGINT:
                            case TYP.CITACINT:
                            case TYP.CHYBAZARIZENI:
                            case TYP.SUMAALARMU:
                            case TYP.SUMAVOLANI:
                            case TYP.RYCHLYARCHIV:
                            case TYP.ANALOGTIMESTAT:
                            case TYP.PRUTOKTIMESTAT:
                                // Do budoucna
                                break;

                            // ukazatele na technologii s jinymi paramtery
                            case TYP.PALIVO: //Setpointy zakazky, ...
                                // PALIVO and SYSTEMPARAM carry no tag number and differ only in
                                // Index. ZlozRovnici prints Index 0 as "ST" and Index 1 as "DST".
                                adTypOperandu.Oper = TYPOPER.SYSTEMPARAM;
                                adTypOperandu.Val  = TYPVAL.LONG;
                                adTypOperandu.Index = 0;       // index  ST
                                PridejOperand( adTypOperandu, TYP.ZADNY, 0, 0); 
                                continue;

                            case TYP.SYSTEMPARAM: //Setpointy zakazky, ...
                                adTypOperandu.Oper = TYPOPER.SYSTEMPARAM;
                                adTypOperandu.Val  = TYPVAL.LONG;
                                adTypOperandu.Index = 1;       // index  DST
                                PridejOperand( adTypOperandu, TYP.ZADNY, 0, 0); 
                                continue;

                            // parametry
                            case TYP.ZERO:
                                // Named constants become LONG values in seconds. ZERO pushes 1,
                                // MINUTA 60, HODINA 3600, DEN 86400, MESIC 31 days = 2678400 and
                                // ROK 365 days = 31536000.
                                adTypOperandu.Oper = TYPOPER.HODNOTA;
                                adTypOperandu.Val  = TYPVAL.LONG;
                                PridejOperand( adTypOperandu, TYP.ZADNY, 0, 1);
                                continue;
                            case TYP.MINUTA:
                                adTypOperandu.Oper = TYPOPER.HODNOTA;
                                adTypOperandu.Val  = TYPVAL.LONG;
                                PridejOperand( adTypOperandu, TYP.ZADNY, 0, 60);
                                continue;
                            case TYP.HODINA:
                                adTypOperandu.Oper = TYPOPER.HODNOTA;
                                adTypOperandu.Val  = TYPVAL.LONG;
                                PridejOperand( adTypOperandu, TYP.ZADNY, 0, 60*60);
                                continue;
                            case TYP.DEN:
                                adTypOperandu.Oper = TYPOPER.HODNOTA;
                                adTypOperandu.Val  = TYPVAL.LONG;
                                PridejOperand( adTypOperandu, TYP.ZADNY, 0, 60*60*24);
                                continue;
                            case TYP.MESIC:
                                adTypOperandu.Oper = TYPOPER.HODNOTA;
                                adTypOperandu.Val  = TYPVAL.LONG;
                                PridejOperand( adTypOperandu, TYP.ZADNY, 0, 60*60*24*31);
                                continue;
                            case TYP.ROK:
                                adTypOperandu.Oper = TYPOPER.HODNOTA;
                                adTypOperandu.Val  = TYPVAL.LONG;
                                PridejOperand( adTypOperandu, TYP.ZADNY, 0, 60*60*24*365);
                                continue;

                            // Objekt je od verze 0.6, v nove verzi se objekt nahrazuje priamo Double hodnotou
                            case TYP.CITACINTLGAS:
                            case TYP.CITACINTELGAS:
                                // When iVerzeSW is at least 0.6, the tag becomes three items:
                                // 0.01, NASOBENI, and a POINTERPARAM operand. Here the tag number
                                // is passed as the value argument, with Cislo 0. If
                                // OwnerTreeStructure or ConstParam is null, the lifted comparison
                                // is false and the token is reported as unrecognized.
                                if (OwnerTreeStructure?.ConstParam?.iVerzeSW >= 0.6)
                                {
                                    adTypOperandu.Oper = TYPOPER.HODNOTA;
                                    adTypOperandu.Val  = TYPVAL.FLOAT;
                                    PridejOperand( adTypOperandu, TYP.ZADNY, 0, 0.01);
                                    PridejOperator(TYPOPERATOR.NASOBENI, Enums.TYPPRIORITA.SOUCIN);
                                    adTypOperandu.Oper = TYPOPER.POINTERPARAM;
                                    adTypOperandu.Val  = TYPVAL.FLOAT;
                                    PridejOperand( adTypOperandu, Typ, 0, adCislo);     // ziskej specificke cislo   params    
                                    continue;
                                }
                                break;

                            // Integracni, Objekt je od verze 0.6, v nove verzi se objekt nahrazuje priamo Double hodnotou
                            case TYP.MVOLGAS:
                            case TYP.MVOELGAS:
                            case TYP.TLAKLGAS:
                            case TYP.TEPLOTALGAS:
                            case TYP.PRUTOKLGAS:
                            case TYP.PRUTOKELGAS:
                            case TYP.KOMPRESLGAS:
                            case TYP.KOMPRESELGAS:
                            case TYP.HUSTOTALGAS:
                            case TYP.HUSTOTAELGAS:
                                // The same version gate, without the 0.01 factor: a single
                                // POINTERPARAM operand carrying the tag number as its value.
                                if (OwnerTreeStructure?.ConstParam?.iVerzeSW >= 0.6)
                                {
                                    adTypOperandu.Oper = TYPOPER.POINTERPARAM;
                                    adTypOperandu.Val  = TYPVAL.FLOAT;
                                    PridejOperand( adTypOperandu, Typ, 0, adCislo);     // ziskej specificke cislo   params    
                                    continue;
                                }
                                break;
                        }

                        // Operator je ulozen na zasobniku
                        if (tokens[index] == "," || tokens[index] == ";")
                        {
                            // A "," or ";" arrives here as an unrecognized name. It is dropped
                            // only while the newest priority entry is FUNCT: "pow(a,b)" passes,
                            // but in "pow(a+1,b)" the "+" is newest, so the comma is reported. On
                            // an empty Priorita, LastOrDefault gives null and nothing matches.
                            if (Priorita.LastOrDefault()?.Prior == Enums.TYPPRIORITA.FUNCT) continue;
                        }

                        // Pokud nebyl token rozpoznan
                        if (tokens[index] != "")
                        {
                            // A zero operand keeps operands and operators alternating so decoding
                            // can continue. The error text names the token in square brackets.
                            // Empty tokens, left by a bare i, f or dbl, skip this.
                            PridejOperand(adTypOperandu, TYP.ZADNY, 0, 0);
                            ListChyb.Add(ResourceString.CommError( TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_ZNAK, null)+" [" + tokens[index] + "]", null);
                        }
                    }
                }

                // A lone operand, or one wrapped only in a type conversion, is made into a binary
                // expression by appending "* 1": "5" gives operands 5 and 1 with one NASOBENI. The
                // operator is added first here because an operand is already pending.
                if (Operator.Count == 0 || (Operator.Count == 1 && Operator[0].In(TYPOPERATOR.LONGTOFLOAT, TYPOPERATOR.FLOATTOLONG, TYPOPERATOR.TODOUBLE)))
                {
                    TYPOPERAND typ = new TYPOPERAND();
                    typ.Oper = TYPOPER.HODNOTA;
                    typ.Val = TYPVAL.LONG;
                    PridejOperator(TYPOPERATOR.NASOBENI, Enums.TYPPRIORITA.SOUCIN);
                    PridejOperand(typ, TYP.ZADNY, 0, 1);
                }

                // A complete result has one more operand than operators. Equal counts mean the
                // equation ends in an operator: "a+" gives one operand and one operator.
                if (Operator.Count == Operand.Count) ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_OPERAND, null); // na konci nesmi byt operator
                // A nonzero depth here means an opening bracket was never closed. Extra closing
                // brackets were already reported when they were met.
                if (Brackets != 0) ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_UKONCENI_ZAVOREK, null);
            }
            /// <summary>
            /// Rebuilds equation text from the lists. Priorita and Operator are read with the same
            /// index, as are Operand and TypOperandu, so each pair must have matching lengths. Each
            /// loop step writes operand i and then operator i, and the final operand follows the
            /// loop.
            /// </summary>
            internal string ZlozRovnici()
            {
                string txt = "";
                // lastBrackets holds the depth of the previous operator's priority entry and
                // starts at zero.
                byte lastBrackets = 0;

                int index;
                for(index = 0; index < Priorita.Count; index++)
                {
                    // Before the operand, opens as many brackets as the depth rose since the
                    // previous operator. With depths 1 then 0 for "a + b * c", step one writes
                    // "(a+", step two writes "b)*", and the end writes "c", giving "(a+b)*c".
                    txt += new string('(', Math.Max(0, Priorita[index].Brackets - lastBrackets));
                    switch (TypOperandu[index].Oper)
                    {
                        case TYPOPER.HODNOTA:
                            // Hodnota of a value operand is an index into ZasobnikCisel, not the
                            // number itself. Numbers equal to a time constant print as a name, so
                            // 3600 prints "hour" however it was written. Other numbers use
                            // current-culture formatting, which may use a "," separator;
                            // DekodujRovnici accepts that.
                            double cislo = ZasobnikCisel[(int)Operand[index].Hodnota];
                            if (cislo == 60 * 60 * 24 * 365) txt += "year";
                            else if (cislo == 7 * 24 * 60 * 60) txt += "week";
                            else if (cislo == 24 * 60 * 60) txt += "day";
                            else if (cislo == 3600) txt += "hour";
                            else if (cislo == 60) txt += "min";
                            else if (cislo == 1.0) txt += "sec";
                            else txt += $"{ZasobnikCisel[(int)Operand[index].Hodnota]}";
                            break;
                        // Matches the Index values DekodujRovnici stores for PALIVO (0) and
                        // SYSTEMPARAM (1). Any other Index prints "??".
                        case TYPOPER.SYSTEMPARAM:
                            switch (TypOperandu[index].Index)
                            {
                                case 0:
                                    txt += "ST";
                                    break;
                                case 1:
                                    txt += "DST";
                                    break;
                                default:
                                    txt += "??";
                                    break;
                            }
                            break;
                        // A pointer prints its optional prefix, then the DefaultOznaceni label for
                        // its type in the SadaZnaku set, then Cislo plus one: Cislo 0 prints as
                        // the label followed by "1". Placeholders and POINTERPARAM operands have
                        // no case and print nothing.
                        case TYPOPER.DELTAPOINTER:
                            txt += "d";
                            txt += Constants.DefaultOznaceni[Operand[index].Typ].Item1[SadaZnaku] + (Operand[index].Cislo + 1).ToString();
                            break;
                        case TYPOPER.DELTAIMPPOINTER:
                            txt += "dimp";
                            txt += Constants.DefaultOznaceni[Operand[index].Typ].Item1[SadaZnaku] + (Operand[index].Cislo + 1).ToString();
                            break;
                        case TYPOPER.IMPPOINTER:
                            txt += "imp";
                            txt += Constants.DefaultOznaceni[Operand[index].Typ].Item1[SadaZnaku] + (Operand[index].Cislo + 1).ToString();
                            break;
                        // A plain pointer prints only the label and number, with no prefix.
                        case TYPOPER.POINTER:
                            txt += Constants.DefaultOznaceni[Operand[index].Typ].Item1[SadaZnaku] + (Operand[index].Cislo + 1).ToString();
                            break;
                    }
                    // After the operand, closes as many brackets as the depth fell since the
                    // previous operator.
                    txt += new string(')', Math.Max(0, lastBrackets - Priorita[index].Brackets));

                    // Updated only after both bracket strings, which compare the current depth
                    // with the previous one.
                    lastBrackets = Priorita[index].Brackets;
                    switch (Operator[index])
                    {
                        case TYPOPERATOR.PLUS:
                            txt += $"+";
                            continue;
                        case TYPOPERATOR.MINUS:
                            txt += $"-";
                            continue;
                        case TYPOPERATOR.NASOBENI:
                            // "*" is printed only for SOUCIN. The implicit multiplication before
                            // "(" (PSOUCIN) and the unary minus (UNARNI) print nothing, so the -1
                            // is written directly before its operand.
                            txt += Priorita[index].Prior != Enums.TYPPRIORITA.SOUCIN ? "" : "*";
                            continue;
                        case TYPOPERATOR.DELENI:
                            txt += $"/";
                            continue;
                        case TYPOPERATOR.MODULO:
                            txt += $"%";
                            continue;
                        case TYPOPERATOR.VETSI:
                            txt += $">";
                            continue;
                        case TYPOPERATOR.MENSI:
                            txt += $"<";
                            continue;
                        case TYPOPERATOR.VETSIROVNO:
                            txt += $">=";
                            continue;
                        case TYPOPERATOR.MENSIROVNO:
                            txt += $"<=";
                            continue;
                        case TYPOPERATOR.ROVNO:
                            txt += $"==";
                            continue;
                        case TYPOPERATOR.NEROVNO:
                            txt += $"!=";
                            continue;
                        case TYPOPERATOR.LOGNEGACE:
                            // Unary operators print only their symbol, because their placeholder
                            // left operand printed nothing.
                            txt += $"!";
                            continue;
                        case TYPOPERATOR.LOGAND:
                            txt += $"&&";
                            continue;
                        case TYPOPERATOR.LOGOR:
                            txt += $"||";
                            continue;
                        case TYPOPERATOR.BITAND:
                            txt += $"&";
                            continue;
                        case TYPOPERATOR.BITOR:
                            txt += $"|";
                            continue;
                        case TYPOPERATOR.BITXOR:
                            txt += $"^";
                            continue;
                        case TYPOPERATOR.BOTNEGACE:
                            txt += $"~";
                            continue;
                        case TYPOPERATOR.SHIFTRIGHT:
                            txt += $">>";
                            continue;
                        case TYPOPERATOR.SHIFTLEFT:
                            txt += $"<<";
                            continue;
                        case TYPOPERATOR.FLOATTOLONG:
                            // Conversions print their prefix with nothing after it, so the next
                            // operand's text is joined to it, as in the tag form DekodujRovnici
                            // reads.
                            txt += $"i";
                            continue;
                        case TYPOPERATOR.LONGTOFLOAT:
                            txt += $"f";
                            continue;
                        case TYPOPERATOR.TODOUBLE:
                            txt += $"dbl";
                            continue;
                        case TYPOPERATOR.MATHLOG10:
                            // Function operators print their name with an opening parenthesis.
                            // This parenthesis is not counted in lastBrackets; only stored depths
                            // drive the closing brackets.
                            txt += $"log(";
                            continue;
                        case TYPOPERATOR.MATHLN:
                            txt += $"ln(";
                            continue;
                        case TYPOPERATOR.MATHPOW:
                            txt += $"pow(";
                            continue;
                        case TYPOPERATOR.DEWPOINT:
                            txt += $"dew(";
                            continue;
                    }
                }
                // After the loop, index equals Priorita.Count. The trailing operand exists when
                // Operand holds one more entry than Priorita.
                if (Operand.Count > index)
                {
                    switch (TypOperandu[index].Oper)
                    {
                        case TYPOPER.HODNOTA:
                            // The same rendering as inside the loop. Comparing with 1 here and
                            // with 1.0 above gives the same result for a double.
                            double cislo = ZasobnikCisel[(int)Operand[index].Hodnota];
                            if (cislo == 60 * 60 * 24 * 365) txt += "year";
                            else if (cislo == 7 * 24 * 60 * 60) txt += "week";
                            else if (cislo == 24 * 60 * 60) txt += "day";
                            else if (cislo == 3600) txt += "hour";
                            else if (cislo == 60) txt += "min";
                            else if (cislo == 1) txt += "sec";
                            else txt += $"{ZasobnikCisel[(int)Operand[index].Hodnota]}";
                            break;
                        case TYPOPER.SYSTEMPARAM:
                            switch (TypOperandu[index].Index)
                            {
                                case 0:
                                    txt += "ST";
                                    break;
                                case 1:
                                    txt += "DST";
                                    break;
                                default:
                                    txt += "??";
                                    break;
                            }
                            break;
                        case TYPOPER.DELTAPOINTER:
                            txt += "d";
                            txt += Constants.DefaultOznaceni[Operand[index].Typ].Item1[SadaZnaku] + (Operand[index].Cislo + 1).ToString();
                            break;
                        case TYPOPER.DELTAIMPPOINTER:
                            txt += "dimp";
                            txt += Constants.DefaultOznaceni[Operand[index].Typ].Item1[SadaZnaku] + (Operand[index].Cislo + 1).ToString();
                            break;
                        case TYPOPER.IMPPOINTER:
                            txt += "imp";
                            txt += Constants.DefaultOznaceni[Operand[index].Typ].Item1[SadaZnaku] + (Operand[index].Cislo + 1).ToString();
                            break;
                        case TYPOPER.POINTER:
                            txt += Constants.DefaultOznaceni[Operand[index].Typ].Item1[SadaZnaku] + (Operand[index].Cislo + 1).ToString();
                            break;
                    }
                }
                // Closes every bracket still open at the depth of the last operator.
                txt += new string(')', lastBrackets);
                return txt;
            }
        }
    }
}
