/*
 * Compiles an equation string into a list of MATOPERACE steps, each combining two operands into
 * one of four numbered result slots. ProvedVyjadreniVyrazu runs the stages in order after clearing
 * old state. DekodujRovnici tokenizes the text into the shared Operand, Operator and Priorita
 * lists, then OptimalizujCiselneVypocty runs. VytvorMatOperace reduces those lists one operator at
 * a time into MatOperace, and OdstranDuplicity merges repeated steps and rewrites x + x as x * 2.
 * Problems are appended to ListChyb rather than thrown, and that list is what the caller receives;
 * VytvorMatOperace empties the shared lists and number stack, so the stages only work in this
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class MathRozklad
        {
            /// <summary>
            /// Tokenizes Rovnice and appends every operand through PridejOperand and every operator
            /// with its priority through PridejOperator, so operands and operators alternate. Unary
            /// operators and type conversions are written as binary ones with a placeholder left
            /// operand (NEOBSAZENO, Index 3), so a complete expression ends with one more operand
            /// than operators. Errors go into ListChyb and decoding carries on to the last token,
            /// so one bad token does not hide later problems.
            /// </summary>
            internal void DekodujRovnici(string Rovnice)
            {
                List<string> rt = RegularnyVyrazTokens(Rovnice, false);
                // Brackets holds the current nesting depth. It goes into the TYPPRIORITA created
                // for an implicit product and must be back at zero after the last token.
                Brackets = 0;
                for (int t = 0; t < rt.Count; t++)
                {
                    // A fresh descriptor for each token; the cases fill Oper, Val and sometimes
                    // Index before handing it to PridejOperand.
                    TYPOPERAND xRovnice = new TYPOPERAND();
                    // Operator and keyword tokens are matched exactly; anything else, including
                    // numbers and quantity names, reaches the default case.
                    switch (rt[t])
                    {
                        // The abs token is consumed without adding an operand or an operator.
                        case "abs":
                            break;
                        case "(":
                            // More operands than priorities means the previous token was an
                            // operand, so an implicit multiplication is inserted: 2(a+b) decodes
                            // as 2 * (a+b). The product is created at the depth outside the
                            // bracket, because Brackets is raised only afterwards.
                            if (Operand.Count > Priorita.Count)
                            {
                                Operator.Add(TYPOPERATOR.NASOBENI);
                                Priorita.Add(new TYPPRIORITA(Brackets, TYPPRIORITA.PSOUCIN, 0));
                            }

                            Brackets++;
                            break;
                        case ")":
                            // A closing bracket with nothing open is reported, and the depth stays
                            // at zero instead of going negative.
                            if (Brackets == 0)
                            {
                                ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_PRAVA_ZAVORKA);
                            }
                            else
                            {
                                Brackets--;
                            }

                            break;
                        case "+":
                            PridejOperator(TYPOPERATOR.PLUS, TYPPRIORITA.SOUCET);
                            break;
                        case "-":
                            // Equal counts mean no operand is waiting for an operator, so this
                            // minus is unary. It becomes the literal -1 times the next operand at
                            // UNARNI priority: -x decodes as -1 * x, while a - x takes the binary
                            // branch.
                            if (Operand.Count == Priorita.Count)
                            {
                                xRovnice.Oper = TYPOPER.HODNOTA;
                                xRovnice.Val = TYPVAL.LONG;
                                PridejOperand(xRovnice, TYP.ZADNY, 0, -1);
                                PridejOperator(TYPOPERATOR.NASOBENI, TYPPRIORITA.UNARNI);
                            }
                            else
                            {
                                PridejOperator(TYPOPERATOR.MINUS, TYPPRIORITA.SOUCET);
                            }

                            break;
                        case "*":
                            PridejOperator(TYPOPERATOR.NASOBENI, TYPPRIORITA.SOUCIN);
                            break;
                        case "/":
                            PridejOperator(TYPOPERATOR.DELENI, TYPPRIORITA.SOUCIN);
                            break;
                        case "%":
                            PridejOperator(TYPOPERATOR.MODULO, TYPPRIORITA.SOUCIN);
                            break;
                        case ">":
                            PridejOperator(TYPOPERATOR.VETSI, TYPPRIORITA.MENSI);
                            break;
                        case ">>":
                            PridejOperator(TYPOPERATOR.SHIFTRIGHT, TYPPRIORITA.SHIFT);
                            break;
                        case ">=":
                            PridejOperator(TYPOPERATOR.VETSIROVNO, TYPPRIORITA.MENSI);
                            break;
                        case "<":
                            PridejOperator(TYPOPERATOR.MENSI, TYPPRIORITA.MENSI);
                            break;
                        case "<<":
                            PridejOperator(TYPOPERATOR.SHIFTLEFT, TYPPRIORITA.SHIFT);
                            break;
                        case "<=":
                            PridejOperator(TYPOPERATOR.MENSIROVNO, TYPPRIORITA.MENSI);
                            break;
                        // A single = would be an assignment, which equations may not contain; it
                        // is reported and adds no operator.
                        case "=":
                            ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_NE_PRIRAZOVAT);
                            break;
                        case "==":
                            PridejOperator(TYPOPERATOR.ROVNO, TYPPRIORITA.ROVNO);
                            break;
                        case "!=":
                            PridejOperator(TYPOPERATOR.NEROVNO, TYPPRIORITA.ROVNO);
                            break;
                        case "!":
                            // Logical negation takes one argument, so a placeholder BIT operand
                            // with Index 3 is pushed as its left side; the real argument follows
                            // after the operator.
                            xRovnice.Oper = TYPOPER.NEOBSAZENO;
                            xRovnice.Val = TYPVAL.BIT;
                            xRovnice.Index = 3;
                            PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                            PridejOperator(TYPOPERATOR.LOGNEGACE, TYPPRIORITA.UNARNI);
                            // A negation as the final token has no argument to act on.
                            if (t == rt.Count - 1)
                            {
                                ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_NEGACE_NA_KONCI);
                            }
                            break;
                        case "&":
                            PridejOperator(TYPOPERATOR.BITAND, TYPPRIORITA.BAND);
                            // A binary operator as the last token cannot get a right operand. The
                            // &, &&, | and || operators report this with their own code, on top of
                            // the operand-count check after the loop.
                            if (t == rt.Count - 1)
                            {
                                ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_AND_NA_KONCI);
                            }
                            break;
                        case "&&":
                            PridejOperator(TYPOPERATOR.LOGAND, TYPPRIORITA.LAND);
                            if (t == rt.Count - 1)
                            {
                                ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_AND_NA_KONCI);
                            }
                            break;
                        case "|":
                            PridejOperator(TYPOPERATOR.BITOR, TYPPRIORITA.BOR);
                            if (t == rt.Count - 1)
                            {
                                ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_OR_NA_KONCI);
                            }
                            break;
                        case "||":
                            PridejOperator(TYPOPERATOR.LOGOR, TYPPRIORITA.LOR);
                            if (t == rt.Count - 1)
                            {
                                ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_OR_NA_KONCI);
                            }
                            break;
                        // XOR gets no end-of-text check of its own; a trailing ^ is caught only by
                        // the operand-count check after the loop.
                        case "^":
                            PridejOperator(TYPOPERATOR.BITXOR, TYPPRIORITA.BXOR);
                            break;
                        case "~":
                            // Bitwise complement follows the same placeholder pattern as !, but
                            // with a LONG placeholder.
                            xRovnice.Oper = TYPOPER.NEOBSAZENO;
                            xRovnice.Val = TYPVAL.LONG;
                            xRovnice.Index = 3;
                            PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                            PridejOperator(TYPOPERATOR.BOTNEGACE, TYPPRIORITA.UNARNI);
                            break;
                        case "log10":
                            // log10 and ln are one-argument functions that use the placeholder
                            // pattern with a DOUBLE placeholder. pow and dewpoint below are
                            // entered as two-operand operators with FUNCT priority and no
                            // placeholder.
                            xRovnice.Oper = TYPOPER.NEOBSAZENO;
                            xRovnice.Val = TYPVAL.DOUBLE;
                            xRovnice.Index = 3;
                            PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                            PridejOperator(TYPOPERATOR.MATHLOG10, TYPPRIORITA.UNARNI);
                            break;
                        case "ln":
                            xRovnice.Oper = TYPOPER.NEOBSAZENO;
                            xRovnice.Val = TYPVAL.DOUBLE;
                            xRovnice.Index = 3;
                            PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                            PridejOperator(TYPOPERATOR.MATHLN, TYPPRIORITA.UNARNI);
                            break;
                        case "pow":
                            PridejOperator(TYPOPERATOR.MATHPOW, TYPPRIORITA.FUNCT);
                            break;
                        case "dewpoint":
                            PridejOperator(TYPOPERATOR.DEWPOINT, TYPPRIORITA.FUNCT);
                            break;
                        default:
                            // Nahrady splits the token against the keys of
                            // Constants.RovniceNahrady. When at least two parts come back, part 0
                            // (unless it is ADR) is pushed as an unsigned literal, and the token
                            // is replaced by the value mapped from part 1 so the parsing below
                            // handles it. A non-numeric part 0 makes uint.Parse throw, and
                            // ProvedVyjadreniVyrazu turns that into a bad-character error.
                            List<string> nah = Nahrady(rt[t], Constants.RovniceNahrady.Select(x => x.Key).ToArray());
                            if (nah.Count >= 2)
                            {
                                if (nah[0] != "ADR")
                                {
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.LONG;
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, uint.Parse(nah[0]));
                                }
                                rt[t] = Constants.RovniceNahrady[nah[1]].ToString();
                            }

                            long lo;
                            double dd;
                            // Parse order matters: whole numbers become LONG literals first. So 10
                            // is LONG, and only text such as 2.5 or 2,5 reaches the floating-point
                            // parse.
                            if (long.TryParse(rt[t], out lo))
                            {
                                xRovnice.Oper = TYPOPER.HODNOTA;
                                xRovnice.Val = TYPVAL.LONG;
                                PridejOperand(xRovnice, TYP.ZADNY, 0, lo);
                                break;
                            }
                            // Commas are turned into dots and the invariant culture is used, so
                            // 2,5 and 2.5 both give 2.5 on any locale. The literal is typed FLOAT
                            // even though it is parsed as a double.
                            if (double.TryParse(rt[t].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out dd))
                            {
                                xRovnice.Oper = TYPOPER.HODNOTA;
                                xRovnice.Val = TYPVAL.FLOAT;
                                PridejOperand(xRovnice, TYP.ZADNY, 0, dd);
                                break;
                            }
                            //hexa
                            if (rt[t].StartsWith("0x"))
                            {
                                int iResult;
                                // The hex digits after a lower-case 0x must fit in 32 bits. 0x1F
                                // gives 31, and 0xFFFFFFFF parses as -1 because int hex parsing
                                // keeps the bit pattern. A longer value fails here and falls
                                // through to the name lookup.
                                if (int.TryParse(rt[t].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out iResult))
                                {
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.LONG;
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, iResult);
                                    break;
                                }
                            }
                            // What remains is treated as a named quantity. Its token may carry
                            // prefixes that are checked and stripped in turn, and each check sees
                            // the token already shortened by the earlier ones.
                            TYP pmTyp = TYP.ZADNY;
                            TYPOPER typoper = TYPOPER.POINTER;
                            byte pomIndex = 0;
                            bool jde;
                            // A CHANGEINT prefix, or the bare token itself, drops one character
                            // and wraps the quantity in FLOATTOLONG. A placeholder LONG operand is
                            // pushed before the conversion operator, as for unary functions.
                            jde = JeDeltaVelicina(rt[t], FunctDes.STR_TOKEN_CHANGEINT, out pomIndex) || rt[t] == FunctDes.STR_TOKEN_CHANGEINT;
                            if (jde)
                            {
                                rt[t] = rt[t].Substring(1);
                                xRovnice.Oper = TYPOPER.NEOBSAZENO;
                                xRovnice.Val = TYPVAL.LONG;
                                xRovnice.Index = 3;
                                PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                                PridejOperator(TYPOPERATOR.FLOATTOLONG, TYPPRIORITA.UNARNI);
                            }
                            // A DELTAFLOAT prefix drops one character and wraps the quantity in
                            // LONGTOFLOAT in the same way.
                            jde = JeDeltaVelicina(rt[t], FunctDes.STR_TOKEN_DELTAFLOAT, out pomIndex) || rt[t] == FunctDes.STR_TOKEN_DELTAFLOAT;
                            if (jde)
                            {
                                rt[t] = rt[t].Substring(1);
                                xRovnice.Oper = TYPOPER.NEOBSAZENO;
                                xRovnice.Val = TYPVAL.FLOAT;
                                xRovnice.Index = 3;
                                PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                                PridejOperator(TYPOPERATOR.LONGTOFLOAT, TYPPRIORITA.UNARNI);
                            }
                            jde = JeDeltaVelicina(rt[t], FunctDes.STR_TOKEN_DELTADOUBLE, out pomIndex) || rt[t] == FunctDes.STR_TOKEN_DELTADOUBLE;
                            if (jde)
                            {
                                rt[t] = rt[t].Substring(3);
                                xRovnice.Oper = TYPOPER.NEOBSAZENO;
                                xRovnice.Val = TYPVAL.DOUBLE;
                                xRovnice.Index = 3;
                                PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                                PridejOperator(TYPOPERATOR.TODOUBLE, TYPPRIORITA.UNARNI);
                            }

                            // typoper records how the quantity is read. Only TIMER, OKNOTARIF and
                            // the counter types below use it; every other accepted type gets a
                            // fixed Oper.
                            typoper = TYPOPER.POINTER;
                            // The delta, imp and delta-imp prefixes are tried in this order on the
                            // progressively shortened token, stripping 1, 3 and 4 characters. A
                            // later match overrides the typoper set by an earlier one.
                            jde = JeDeltaVelicina(rt[t], FunctDes.STR_TOKEN_DELTA, out pomIndex);
                            if (jde)
                            {
                                rt[t] = rt[t].Substring(1);
                                typoper = TYPOPER.DELTAPOINTER;
                            }
                            jde = JeDeltaVelicina(rt[t], FunctDes.STR_TOKEN_IMP, out pomIndex);
                            if (jde)
                            {
                                rt[t] = rt[t].Substring(3);
                                typoper = TYPOPER.IMPPOINTER;
                            }
                            jde = JeDeltaVelicina(rt[t], FunctDes.STR_TOKEN_DELTAIMP, out pomIndex);
                            if (jde)
                            {
                                rt[t] = rt[t].Substring(4);
                                typoper = TYPOPER.DELTAIMPPOINTER;
                            }

                            // NajdiTypZnacky resolves the remaining name to a quantity type and
                            // may update pomIndex through ref. xRovnice is replaced so that
                            // nothing set during the prefix handling carries over.
                            pmTyp = NajdiTypZnacky(rt[t], ref pomIndex);
                            xRovnice = new TYPOPERAND();
                            switch (pmTyp)
                            {
                                // These types are not accepted in equations. The break only leaves
                                // this inner switch, so the token falls through to the
                                // bad-character report below.
                                case TYP.DIO8:
                                case TYP.CTECKAVSTUPU:
                                case TYP.DISPLAY:
                                case TYP.AI7:
                                case TYP.OKNO:
                                case TYP.BINARVYSTUP:
                                case TYP.ANALOGVYSTUP:
                                case TYP.BINARINT:
                                case TYP.ANALOGINT:
                                case TYP.CITACINT:
                                case TYP.CHYBAZARIZENI:
                                case TYP.SUMAALARMU:
                                case TYP.SUMAVOLANI:
                                case TYP.RYCHLYARCHIV:
                                case TYP.ANALOGTIMESTAT:
                                case TYP.PRUTOKTIMESTAT:
                                case TYP.AO2:
                                case TYP.UPS:
                                case TYP.TLAKELGAS:
                                case TYP.TEPLOTAELGAS:
                                    break;
                                // For a recognised type, continue goes straight to the next token
                                // and skips the error reporting after this switch. Flow, density
                                // and analog quantities are read through a plain pointer as FLOAT.
                                case TYP.PRUTOK:
                                case TYP.PRUTOKPREP:
                                case TYP.PRUTOKSTAT:
                                case TYP.PRUTOKKOR:
                                case TYP.KOEFPREP:
                                case TYP.KOMPRES:
                                case TYP.KOMPRES_Z:
                                case TYP.KOMPRES_ZB:
                                case TYP.VYHREVNOST:
                                case TYP.HUSTOTA:
                                case TYP.ANALOG:
                                case TYP.ANALOGSTAT:
                                case TYP.IMPULSVYSTUP:
                                case TYP.DIAGNOSTIKA:
                                case TYP.ROVNICE:
                                    xRovnice.Oper = TYPOPER.POINTER;
                                    xRovnice.Val = TYPVAL.FLOAT;
                                    PridejOperand(xRovnice, pmTyp, pomIndex, 0);
                                    continue;
                                // ANALOGINTDOUBLE is the one pointer type read as DOUBLE.
                                case TYP.ANALOGINTDOUBLE:
                                    xRovnice.Oper = TYPOPER.POINTER;
                                    xRovnice.Val = TYPVAL.DOUBLE;
                                    PridejOperand(xRovnice, pmTyp, pomIndex, 0);
                                    continue;
                                // State and setpoint quantities are read as single bits.
                                case TYP.BINSTAV:
                                case TYP.KONTROLAVSTUPU:
                                case TYP.KODVSTUPU:
                                case TYP.SETPOINT:
                                    xRovnice.Oper = TYPOPER.POINTER;
                                    xRovnice.Val = TYPVAL.BIT;
                                    PridejOperand(xRovnice, pmTyp, pomIndex, 0);
                                    continue;
                                // Timers and tariff windows honour the delta or imp prefix through
                                // typoper and are read as LONG.
                                case TYP.TIMER:
                                case TYP.OKNOTARIF:
                                    xRovnice.Oper = typoper;
                                    xRovnice.Val = TYPVAL.LONG;
                                    PridejOperand(xRovnice, pmTyp, pomIndex, 0);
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
                                    xRovnice.Oper = typoper;
                                    // Counters and energies are read as DOUBLE, except through the
                                    // imp variants, which give FLOAT.
                                    xRovnice.Val = ((typoper == TYPOPER.IMPPOINTER || typoper == TYPOPER.DELTAIMPPOINTER) ? TYPVAL.FLOAT : TYPVAL.DOUBLE);
                                    PridejOperand(xRovnice, pmTyp, pomIndex, 0);
                                    continue;
                                case TYP.KONST_HOURS:
                                    // KONST_HOURS and KONST_APERTURE become system parameters
                                    // selected by Index 0 and 1, not literals.
                                    xRovnice.Oper = TYPOPER.SYSTEMPARAM;
                                    xRovnice.Val = TYPVAL.LONG;
                                    xRovnice.Index = 0;
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                                    continue;
                                case TYP.KONST_APERTURE:
                                    xRovnice.Oper = TYPOPER.SYSTEMPARAM;
                                    xRovnice.Val = TYPVAL.LONG;
                                    xRovnice.Index = 1;
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                                    continue;
                                case TYP.KONST_SECOND:
                                    // The time-unit constants become LONG literals measured in
                                    // seconds.
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.LONG;
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, 1);
                                    continue;
                                case TYP.KONST_MINUTE:
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.LONG;
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, 60);
                                    continue;
                                case TYP.KONST_HOUR:
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.LONG;
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, 3600);
                                    continue;
                                case TYP.KONST_DAY:
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.LONG;
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, 86400);
                                    continue;
                                case TYP.KONST_MONTH:
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.LONG;
                                    // A month counts as 31 days: 31 * 24 * 3600 = 2678400 seconds.
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, 31 * 24 * 3600);
                                    continue;
                                case TYP.KONST_YEAR:
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.LONG;
                                    // A year counts as 365 days: 365 * 24 * 3600 = 31536000
                                    // seconds.
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, 365 * 24 * 3600);
                                    continue;
                                case TYP.MINARCHRED:
                                case TYP.MAXARCHRED:
                                case TYP.AVARCHRED:
                                case TYP.SUMARCHRED:
                                case TYP.IMPARCHRED:
                                case TYP.DIFFARCHRED:
                                case TYP.CNTARCHRED:
                                case TYP.FIRSTARCHRED:
                                case TYP.LASTARCHRED:
                                case TYP.DELTAARCHRED:
                                    // Archive reductions are accepted only when the owning tree
                                    // reports software version 0.6 or higher. With no owner, a
                                    // null ConstParam (the lifted comparison is then false) or an
                                    // older version, the break sends the token to the
                                    // bad-character report.
                                    if (OwnerTreeStructure != null && OwnerTreeStructure.ConstParam?.iVerzeSW >= 0.6)
                                    {
                                        xRovnice.Oper = TYPOPER.POINTERPARAM;
                                        xRovnice.Val = TYPVAL.FLOAT;
                                        // For POINTERPARAM the found index is passed as the value
                                        // argument and 0 as the index argument, the reverse of the
                                        // pointer cases above.
                                        PridejOperand(xRovnice, pmTyp, 0, pomIndex);
                                        continue;
                                    }
                                    break;
                                case TYP.USERSTAT:
                                case TYP.MSEC_ARCHRED:
                                    if (OwnerTreeStructure != null && OwnerTreeStructure.ConstParam?.iVerzeSW >= 0.6)
                                    {
                                        // USERSTAT and MSEC_ARCHRED expand to 0.01 * value,
                                        // pushing the literal, a product operator and then the
                                        // parameter. A stored 1234 therefore reads as 12.34.
                                        xRovnice.Oper = TYPOPER.HODNOTA;
                                        xRovnice.Val = TYPVAL.FLOAT;
                                        PridejOperand(xRovnice, TYP.ZADNY, 0, 0.01);
                                        PridejOperator(TYPOPERATOR.NASOBENI, TYPPRIORITA.SOUCIN);
                                        xRovnice.Oper = TYPOPER.POINTERPARAM;
                                        xRovnice.Val = TYPVAL.FLOAT;
                                        PridejOperand(xRovnice, pmTyp, 0, pomIndex);
                                        continue;
                                    }
                                    break;
                            }
                            //pokud je to ve functDes, tak to nevypisuji
                            if ((new string[] { FunctDes.STR_TOKEN_ARCHREDAVG, FunctDes.STR_TOKEN_MARK }).Contains(rt[t]) && Priorita.LastOrDefault()?.Prior == TYPPRIORITA.FUNCT) continue;
                            // An unknown name still pushes an empty operand, so the
                            // operand/operator alternation holds for the tokens after it; the
                            // error message quotes the token. Empty tokens are dropped without a
                            // message.
                            if (rt[t] != string.Empty)
                            {
                                PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                                ListChyb.Add(ResourceString.CommError(TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_ZNAK) + "\"" + rt[t] + "\"");
                            }
                            break;
                    }
                }
                // An equation with no operator, or with only one conversion, must still produce at
                // least one step, so * 1 is appended. For example 5 becomes 5 * 1, and a lone
                // converted counter becomes the converted counter * 1.
                if (Operator.Count == 0 || (Operator.Count == 1 && Enums.In(Operator[0], TYPOPERATOR.LONGTOFLOAT, TYPOPERATOR.FLOATTOLONG, TYPOPERATOR.TODOUBLE)))
                {
                    TYPOPERAND xRov = new TYPOPERAND();
                    xRov.Oper = TYPOPER.HODNOTA;
                    xRov.Val = TYPVAL.LONG;
                    PridejOperator(TYPOPERATOR.NASOBENI, TYPPRIORITA.SOUCIN);
                    PridejOperand(xRov, TYP.ZADNY, 0, 1);
                }
                // After that padding, a complete expression has one more operand than operators.
                // Equal counts mean an operator lacks its right operand, as in a +.
                if (Operator.Count == Operand.Count)
                {
                    ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_OPERAND);
                }
                // A positive depth means unclosed brackets. Surplus closing brackets were already
                // reported inside the loop.
                if (Brackets != 0)
                {
                    ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_UKONCENI_ZAVOREK);
                }
            }
        /// <summary>
        /// Compiles Rovnice into MatOperace and returns ListChyb. Old state is cleared first, and
        /// an empty equation returns right after clearing with MatOperace empty. An exception in
        /// any stage is caught and becomes one bad-character error that quotes the whole equation,
        /// so callers see failures only through the returned list, alongside any errors added
        /// before the throw.
        /// </summary>
        internal TreeErrorList ProvedVyjadreniVyrazu(String Rovnice, List<MATOPERACE> MatOperace)
        {
            this.Clear();
            MatOperace.Clear();
            if (Rovnice == String.Empty)
                return this.ListChyb;
            try
            {
                //1.DEKODOVAT
                DekodujRovnici(Rovnice);
                //2.OPTIMALIZOVAT
                OptimalizujCiselneVypocty();
                //3.VYTVRIT MATEMATICKÁ PRAVIDLA
                VytvorMatOperace(MatOperace);

                // Duplicate merging works on the finished step list, whose literal operands
                // VytvorMatOperace has already replaced with their values.
                OdstranDuplicity(MatOperace);

                // The result of ZlozRovnici is stored in OptimalizovanaRovnice. It runs after
                // VytvorMatOperace has emptied the operand lists and the number stack.
                OptimalizovanaRovnice = ZlozRovnici();
            }
            catch
            {
                // Catches exceptions such as a failed uint.Parse on a replacement prefix, or
                // indexing past the four result slots or the lists in a malformed expression.
                ListChyb.Add(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_ZNAK) + 
                            " (" + Rovnice + ")");
            }
            return this.ListChyb;
        }
        /// <summary>
        /// Merges MatOperace entries that compute the same value and repeats passes until one
        /// removes nothing, then rewrites x + x as x * 2. Each pass builds a usage map of the four
        /// result slots and finds the first identical pair k &lt; m. It then picks, from the map, a
        /// slot that can hold the shared result, redirects the readers of the dropped entry to that
        /// slot, and removes entry m.
        /// </summary>
        internal void OdstranDuplicity(List<MATOPERACE> MatOperace)
        {
            Int32 x, X, y, f, k, m;

            TYPSTAV[,] StavVyuzita;
            Boolean UpravenoPole;
            Boolean Odstraneno;

            do
            {
                // StavVyuzita[slot, position] records what each of the four slots holds at each
                // step. TRVALYVYSLEDEK marks where a step writes a VYSLEDEK-typed result into the
                // slot; OPERACE marks where an already written value must survive until a later
                // read; NEVYTVOREN marks everything else. The map is rebuilt every pass because
                // removing a step shifts all later positions.
                StavVyuzita = new TYPSTAV[4, MatOperace.Count];
                Odstraneno = false;
                //Odstranìní duplicit
                for (x = 0; x < MatOperace.Count; x++)
                {
                    // A step whose result type is VYSLEDEK marks its own slot at its own position.
                    if (MatOperace[x].TypVysledku.Oper == Enums.TYPOPER.VYSLEDEK)
                        StavVyuzita[MatOperace[x].TypVysledku.Index, x] = TYPSTAV.TRVALYVYSLEDEK;

                    for (X = 0; X < 4; X++)
                    {
                        if ((
                                MatOperace[x].TypOperandu1.Oper == Enums.TYPOPER.VYSLEDEK &&
                                MatOperace[x].TypOperandu1.Index == X) ||
                            (MatOperace[x].TypOperandu2.Oper == Enums.TYPOPER.VYSLEDEK &&
                                MatOperace[x].TypOperandu2.Index == X))
                        {
                            // For each slot that step x reads, walk back and mark positions as
                            // OPERACE until the first entry that is not NEVYTVOREN. For example,
                            // slot 0 written at position 1 and read at position 4 gets positions 3
                            // and 2 marked, and the walk stops at the write mark at 1.
                            for (y = x - 1; y >= 0; y--)
                            {
                                if (StavVyuzita[X, y] == TYPSTAV.NEVYTVOREN)
                                    StavVyuzita[X, y] = TYPSTAV.OPERACE;
                                else
                                    break;
                            }
                        }
                    }
                }
                // Search for the first pair k < m with identical operand types, operand values,
                // operation, and result Oper and Val; only the result slot Index may differ.
                for (k = 0; k < MatOperace.Count - 1; k++)
                {
                    for (m = k + 1; m < MatOperace.Count; m++)
                    {
                        if (MatOperace[k].TypOperandu1 == MatOperace[m].TypOperandu1 &&
                            MatOperace[k].TypOperandu2 == MatOperace[m].TypOperandu2 &&
                            MatOperace[k].Operand1 == MatOperace[m].Operand1 &&
                            MatOperace[k].Operand2 == MatOperace[m].Operand2 &&
                            MatOperace[k].TypOperace == MatOperace[m].TypOperace &&
                            MatOperace[k].TypVysledku.Oper == MatOperace[m].TypVysledku.Oper &&
                            MatOperace[k].TypVysledku.Val == MatOperace[m].TypVysledku.Val)
                        {
                            // When an input is a slot result, the scan from k to m looks for a
                            // write mark in the checked row. The pair counts only if none is
                            // found, meaning that input was not overwritten between the two
                            // copies. With no slot input, f is set to k, which is below m, so the
                            // search moves on to the next m.
                            if (MatOperace[k].TypOperandu1.Oper == Enums.TYPOPER.VYSLEDEK ||
                                MatOperace[k].TypOperandu2.Oper == Enums.TYPOPER.VYSLEDEK)
                            {
                                for (f = k; f < m; f++)
                                    if ((MatOperace[k].TypOperandu1.Oper == Enums.TYPOPER.VYSLEDEK &&
                                        StavVyuzita[(Int32)MatOperace[k].TypOperandu1.Oper, f] == TYPSTAV.TRVALYVYSLEDEK) ||
                                        (MatOperace[k].TypOperandu2.Oper == Enums.TYPOPER.VYSLEDEK &&
                                        StavVyuzita[(Int32)MatOperace[k].TypOperandu2.Oper, f] == TYPSTAV.TRVALYVYSLEDEK))
                                        break;
                            }
                            else
                                f = k;
                            // f reaching m accepts the pair. The break leaves m below Count, and
                            // the test after this loop uses that as its found flag.
                            if (f >= m)
                                break; //Nalezen operand1 a operand2 souèasnì
                        }
                    }

                    //Pøidìláme novému operandu starost o starý
                    if (m < MatOperace.Count)
                    {
                        // First choice: keep k's result and drop m. Scan forward for a position
                        // after m where m's slot is no longer live (not OPERACE), stopping early
                        // if k's slot is rewritten at some position other than m. If such a point
                        // is found, m's readers can read k's slot instead.
                        UpravenoPole = false;
                        for (f = k + 1; f < MatOperace.Count; f++)
                        {
                            if (StavVyuzita[MatOperace[k].TypVysledku.Index, f] == TYPSTAV.TRVALYVYSLEDEK &&
                                f != m)
                                break;
                            if (StavVyuzita[MatOperace[m].TypVysledku.Index, f] != TYPSTAV.OPERACE &&
                                f > m)
                            {
                                UpravenoPole = true;
                                break;
                            }
                        }
                        if (UpravenoPole)
                        {
                            // Readers of m's result, up to the next write into m's slot, are
                            // pointed at k's result slot.
                            for (f = m + 1; f < MatOperace.Count; f++)
                            {
                                if (MatOperace[f].TypOperandu1 == MatOperace[m].TypVysledku)
                                    MatOperace[f].TypOperandu1 = MatOperace[k].TypVysledku;
                                if (MatOperace[f].TypOperandu2 == MatOperace[m].TypVysledku)
                                    MatOperace[f].TypOperandu2 = MatOperace[k].TypVysledku;

                                if (StavVyuzita[MatOperace[m].TypVysledku.Index, f] == TYPSTAV.TRVALYVYSLEDEK)
                                    break;
                            }
                            MatOperace.RemoveAt(m);
                            Odstraneno = true;
                            // Leaving the k loop ends this pass, and Odstraneno makes the do-while
                            // rebuild the map for the shortened list.
                            break;
                        }
                        else
                        {
                            UpravenoPole = false;
                            // Second choice: if m's slot holds nothing from k up to m, step k can
                            // write straight into m's slot. Find the last entry of m's slot row
                            // before m.
                            for (f = m - 1; f >= 0; f--)
                                if (StavVyuzita[MatOperace[m].TypVysledku.Index, f] != TYPSTAV.NEVYTVOREN)
                                    break;
                            // f below k means no entry was found from m-1 down to k, including f =
                            // -1 when the whole row is empty.
                            if (f < k)
                                UpravenoPole = true;
                            if (UpravenoPole)
                            {
                                // k's readers, up to the next write of k's slot, are moved to m's
                                // slot; k then takes m's result slot and m is removed.
                                for (f = k + 1; f < MatOperace.Count; f++)
                                {
                                    if (MatOperace[f].TypOperandu1 == MatOperace[k].TypVysledku)
                                        MatOperace[f].TypOperandu1 = MatOperace[m].TypVysledku;
                                    if (MatOperace[f].TypOperandu2 == MatOperace[k].TypVysledku)
                                        MatOperace[f].TypOperandu2 = MatOperace[m].TypVysledku;

                                    if (StavVyuzita[MatOperace[k].TypVysledku.Index, f] == TYPSTAV.TRVALYVYSLEDEK)
                                        break;
                                }
                                MatOperace[k].TypVysledku = MatOperace[m].TypVysledku;
                                MatOperace.RemoveAt(m);
                                Odstraneno = true;
                                break;
                            }
                            else
                            {
                                // Third choice: move both results to slot 3. This works only if
                                // slot 3 stays unused from k onward until some point after m where
                                // m's slot is free. Then k writes slot 3, the readers of both k
                                // and m read slot 3, and m is removed.
                                UpravenoPole = false;
                                for (f = k; f < MatOperace.Count; f++)
                                {
                                    if (StavVyuzita[3, f] != TYPSTAV.NEVYTVOREN)
                                        break;
                                    if (StavVyuzita[MatOperace[m].TypVysledku.Index, f] != TYPSTAV.OPERACE &&
                                        f > m)
                                    {
                                        UpravenoPole = true;
                                        break;
                                    }
                                }
                                if (UpravenoPole)
                                {
                                    for (f = k + 1; f < MatOperace.Count; f++)
                                    {
                                        if (MatOperace[f].TypOperandu1 == MatOperace[k].TypVysledku)
                                        {
                                            MatOperace[f].TypOperandu1 = MatOperace[f].TypOperandu1;
                                            // Only the slot number of the read changes; its Oper
                                            // and Val stay as they were.
                                            MatOperace[f].TypOperandu1.Index = 3;
                                        }
                                        if (MatOperace[f].TypOperandu2 == MatOperace[k].TypVysledku)
                                        {
                                            MatOperace[f].TypOperandu2 = MatOperace[f].TypOperandu2;
                                            MatOperace[f].TypOperandu2.Index = 3;
                                        }
                                        if (StavVyuzita[MatOperace[k].TypVysledku.Index, f] == TYPSTAV.TRVALYVYSLEDEK)
                                            break;
                                    }
                                    MatOperace[k].TypVysledku = MatOperace[k].TypVysledku;
                                    // Step k now writes its result into slot 3, which the readers
                                    // redirected above expect.
                                    MatOperace[k].TypVysledku.Index = 3;
                                    // Readers of m's result, up to the next write of m's slot, are
                                    // moved to slot 3 as well before m is removed.
                                    for (f = m + 1; f < MatOperace.Count; f++)
                                    {
                                        if (MatOperace[f].TypOperandu1 == MatOperace[m].TypVysledku)
                                        {
                                            MatOperace[f].TypOperandu1 = MatOperace[f].TypOperandu1;
                                            MatOperace[f].TypOperandu1.Index = 3;
                                        }
                                        if (MatOperace[f].TypOperandu2 == MatOperace[m].TypVysledku)
                                        {
                                            MatOperace[f].TypOperandu2 = MatOperace[f].TypOperandu2;
                                            MatOperace[f].TypOperandu2.Index = 3;
                                        }
                                        if (StavVyuzita[MatOperace[m].TypVysledku.Index, f] == TYPSTAV.TRVALYVYSLEDEK)
                                            break;
                                    }
                                    MatOperace.RemoveAt(m);
                                    Odstraneno = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            while (Odstraneno);

            // Final rewrite: adding an operand to itself becomes multiplication by the literal 2,
            // so a + a turns into a * 2. Steps with other operators and two equal operands are
            // left unchanged.
            for (x = 0; x < MatOperace.Count; x++ )
            {
                if (MatOperace[x].TypOperandu1 == MatOperace[x].TypOperandu2 &&
                    MatOperace[x].Operand1 == MatOperace[x].Operand2)
                {
                    switch (MatOperace[x].TypOperace)
                    {
                        case Enums.TYPOPERATOR.PLUS:
                            // Float and double operands get a FLOAT literal stored in
                            // HodnotaFloat; all other types get a LONG literal in Hodnota. This
                            // matches how VytvorMatOperace stores resolved literals.
                            if (MatOperace[x].TypOperandu1.Val == Enums.TYPVAL.FLOAT ||
                                MatOperace[x].TypOperandu1.Val == Enums.TYPVAL.DOUBLE)
                            {
                                MatOperace[x].TypOperandu2.Oper = Enums.TYPOPER.HODNOTA;
                                MatOperace[x].TypOperandu2.Val = Enums.TYPVAL.FLOAT;
                                MatOperace[x].TypOperandu2.Index = 0;
                                MatOperace[x].Operand2.HodnotaFloat = 2;
                            }
                            else
                            {
                                MatOperace[x].TypOperandu2.Oper = Enums.TYPOPER.HODNOTA;
                                MatOperace[x].TypOperandu2.Val = Enums.TYPVAL.LONG;
                                MatOperace[x].TypOperandu2.Index = 0;
                                MatOperace[x].Operand2.Hodnota = 2;
                            }
                            MatOperace[x].TypOperace = Enums.TYPOPERATOR.NASOBENI;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Reduces the infix lists to two-operand steps, one per entry in Priorita, with each
        /// result placed in one of four slots. The local Operand and TypOperandu arrays shadow the
        /// fields of the same names, which are reached through this; the locals describe what each
        /// slot currently stands for, and Misto records which slots are taken. Conversion operators
        /// only retype their argument and add no step of their own.
        /// </summary>
        internal void VytvorMatOperace(List<MATOPERACE> MatOperace)
        {
            MATOPERACE Cinnost;
            ADRESATYPCISLO[] Operand = new ADRESATYPCISLO[4];
            TYPOPERAND[] TypOperandu = new TYPOPERAND[4];
            Boolean[] Misto = new Boolean[4];

            Int32 index;

            // Each iteration removes one operator and its right operand from the lists, so the
            // loop runs once for each priority present at the start.
            for (Int32 Poradi = Priorita.Count; Poradi > 0; Poradi--)
            {
                // The scan starts at the last operator and moves left, keeping the leftmost
                // operator with the highest priority seen; the >= comparison lets a left operator
                // win ties. Priorities are compared with TYPPRIORITA's comparison operators. For
                // example, with priorities [p0, p1, p2] and no slot results, operator 1 is chosen
                // when p1 >= p2 and p0 < p1.
                Int32 index_v_poradi = Priorita.Count - 1;
                Int32 VyskytovaSeVPoradi = Priorita.Count - 2;

                while (VyskytovaSeVPoradi >= 0)
                {
                    // An operator whose left operand is already a slot result, and whose priority
                    // is not lower than either neighbour's, is taken at once. This consumes the
                    // pending slot result right away.
                    if (this.TypOperandu[VyskytovaSeVPoradi].Oper == Enums.TYPOPER.VYSLEDEK &&
                        (VyskytovaSeVPoradi == 0 || this.Priorita[VyskytovaSeVPoradi - 1] <= this.Priorita[VyskytovaSeVPoradi]) && this.Priorita[VyskytovaSeVPoradi] >= this.Priorita[VyskytovaSeVPoradi + 1])
                    {
                        index_v_poradi = VyskytovaSeVPoradi;
                        break;
                    }
                    else if (this.Priorita[VyskytovaSeVPoradi] >= this.Priorita[index_v_poradi])
                        index_v_poradi = VyskytovaSeVPoradi;
                    VyskytovaSeVPoradi--;
                }
                Cinnost = new MATOPERACE();
                Cinnost.TypOperandu1 = this.TypOperandu[index_v_poradi];
                Cinnost.TypOperandu2 = this.TypOperandu[index_v_poradi + 1];
                Cinnost.Operand1 = this.Operand[index_v_poradi];
                Cinnost.Operand2 = this.Operand[index_v_poradi + 1];
                // Slots read by this step are freed before VolnySlot picks the result slot, so the
                // result may go into a slot its own input just vacated.
                if (Cinnost.TypOperandu1.Oper == Enums.TYPOPER.VYSLEDEK)
                    Misto[Cinnost.TypOperandu1.Index] = false;
                if (Cinnost.TypOperandu2.Oper == Enums.TYPOPER.VYSLEDEK)
                    Misto[Cinnost.TypOperandu2.Index] = false;
                Cinnost.TypOperace = this.Operator[index_v_poradi];
                Cinnost.TypVysledku.Index = VolnySlot(Misto);
                // A slot index of 4 or more lies beyond the four available slots, so the
                // expression is reported as too complex.
                if (Cinnost.TypVysledku.Index >= 4)
                {
                    ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ROVNICE_SLOZITA);
                }

                // A slot operand is replaced by the slot's description. For an ordinary result
                // that is the slot type itself. After a conversion it is the converted source
                // operand, so the conversion folds into the step that uses it.
                if (Cinnost.TypOperandu1.Oper == Enums.TYPOPER.VYSLEDEK)
                {
                    Cinnost.Operand1 = Operand[Cinnost.TypOperandu1.Index];
                    Cinnost.TypOperandu1 = TypOperandu[Cinnost.TypOperandu1.Index];
                }
                if (Cinnost.TypOperandu2.Oper == Enums.TYPOPER.VYSLEDEK)
                {
                    Cinnost.Operand2 = Operand[Cinnost.TypOperandu2.Index];
                    Cinnost.TypOperandu2 = TypOperandu[Cinnost.TypOperandu2.Index];
                }

                // The result type follows the first operand when it is LONG or FLOAT, and becomes
                // DOUBLE if either operand is DOUBLE; a BIT first operand leaves it unset here.
                // The switch below sets the slot type, and the pass after the loop copies slot
                // types back into each step.
                if (Cinnost.TypOperandu1.Val == Enums.TYPVAL.LONG)
                    Cinnost.TypVysledku.Val = Enums.TYPVAL.LONG;
                if (Cinnost.TypOperandu1.Val == Enums.TYPVAL.FLOAT)
                    Cinnost.TypVysledku.Val = Enums.TYPVAL.FLOAT;
                if (Cinnost.TypOperandu1.Val == Enums.TYPVAL.DOUBLE ||
                     Cinnost.TypOperandu2.Val == Enums.TYPVAL.DOUBLE)
                    Cinnost.TypVysledku.Val = Enums.TYPVAL.DOUBLE;

                switch (Cinnost.TypOperace)
                {
                    case Enums.TYPOPERATOR.MODULO:
                    case Enums.TYPOPERATOR.BITAND:
                    case Enums.TYPOPERATOR.BITOR:
                    case Enums.TYPOPERATOR.BITXOR:
                    case Enums.TYPOPERATOR.BOTNEGACE:
                    case Enums.TYPOPERATOR.SHIFTRIGHT:
                    case Enums.TYPOPERATOR.SHIFTLEFT:
                        // Integer-only operators give a LONG slot. A FLOAT or DOUBLE right operand
                        // is reported, because these operations need integers.
                        TypOperandu[Cinnost.TypVysledku.Index].Oper = Enums.TYPOPER.VYSLEDEK;
                        TypOperandu[Cinnost.TypVysledku.Index].Val = Enums.TYPVAL.LONG;
                        TypOperandu[Cinnost.TypVysledku.Index].Index = Cinnost.TypVysledku.Index;
                        if (Cinnost.TypOperandu2.Val == Enums.TYPVAL.FLOAT || Cinnost.TypOperandu2.Val == Enums.TYPVAL.DOUBLE)
                            ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ROVNICE_LONG_OPERACE);
                        break;
                    case Enums.TYPOPERATOR.LOGNEGACE:
                    case Enums.TYPOPERATOR.LOGAND:
                    case Enums.TYPOPERATOR.LOGOR:
                        // Logical operators give a BIT slot and reject a floating right operand in
                        // the same way.
                        TypOperandu[Cinnost.TypVysledku.Index].Oper = Enums.TYPOPER.VYSLEDEK;
                        TypOperandu[Cinnost.TypVysledku.Index].Val = Enums.TYPVAL.BIT;
                        TypOperandu[Cinnost.TypVysledku.Index].Index = Cinnost.TypVysledku.Index;
                        if (Cinnost.TypOperandu2.Val == Enums.TYPVAL.FLOAT || Cinnost.TypOperandu2.Val == Enums.TYPVAL.DOUBLE)
                            ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ROVNICE_LONG_OPERACE);
                        break;
                    case Enums.TYPOPERATOR.MATHLOG10:
                    case Enums.TYPOPERATOR.MATHPOW:
                    case Enums.TYPOPERATOR.MATHLN:
                        // log10, ln and pow give a DOUBLE slot, and dewpoint below gives FLOAT,
                        // whatever their operand types.
                        TypOperandu[Cinnost.TypVysledku.Index].Oper = Enums.TYPOPER.VYSLEDEK;
                        TypOperandu[Cinnost.TypVysledku.Index].Val = Enums.TYPVAL.DOUBLE;
                        TypOperandu[Cinnost.TypVysledku.Index].Index = Cinnost.TypVysledku.Index;
                        break;
                    case Enums.TYPOPERATOR.DEWPOINT:
                    TypOperandu[Cinnost.TypVysledku.Index].Oper = Enums.TYPOPER.VYSLEDEK;
                    TypOperandu[Cinnost.TypVysledku.Index].Val = Enums.TYPVAL.FLOAT;
                    TypOperandu[Cinnost.TypVysledku.Index].Index = Cinnost.TypVysledku.Index;
                        break;
                    case Enums.TYPOPERATOR.VETSI:
                    case Enums.TYPOPERATOR.MENSI:
                    case Enums.TYPOPERATOR.VETSIROVNO:
                    case Enums.TYPOPERATOR.MENSIROVNO:
                    case Enums.TYPOPERATOR.ROVNO:
                    case Enums.TYPOPERATOR.NEROVNO:
                        // Comparisons always give a BIT slot.
                        TypOperandu[Cinnost.TypVysledku.Index].Oper = Enums.TYPOPER.VYSLEDEK;
                        TypOperandu[Cinnost.TypVysledku.Index].Val = Enums.TYPVAL.BIT;
                        TypOperandu[Cinnost.TypVysledku.Index].Index = Cinnost.TypVysledku.Index;
                        break;
                    // A conversion adds no step. The slot takes the right operand's type with Val
                    // changed, plus that operand's value when it is a literal or a pointer. The
                    // left side is the placeholder that DekodujRovnici pushed.
                    case Enums.TYPOPERATOR.FLOATTOLONG:
                        Cinnost.TypVysledku.Val = Enums.TYPVAL.LONG;
                        TypOperandu[Cinnost.TypVysledku.Index] = Cinnost.TypOperandu2;
                        TypOperandu[Cinnost.TypVysledku.Index].Val = Enums.TYPVAL.LONG;
                        switch (TypOperandu[Cinnost.TypVysledku.Index].Oper)
                        {
                            case Enums.TYPOPER.VYSLEDEK:
                                // When a slot result is being converted, the slot's operand value
                                // is set to 0.
                                Operand[Cinnost.TypVysledku.Index].Hodnota = 0;
                                break;
                            case Enums.TYPOPER.HODNOTA:
                            case Enums.TYPOPER.POINTER:
                            case Enums.TYPOPER.DELTAPOINTER:
                            case Enums.TYPOPER.POINTERPARAM:
                            case Enums.TYPOPER.IMPPOINTER:
                            case Enums.TYPOPER.DELTAIMPPOINTER:
                                Operand[Cinnost.TypVysledku.Index] = Cinnost.Operand2;
                                break;
                        }
                        break;
                    case Enums.TYPOPERATOR.LONGTOFLOAT:
                        Cinnost.TypVysledku.Val = Enums.TYPVAL.FLOAT;
                        TypOperandu[Cinnost.TypVysledku.Index] = Cinnost.TypOperandu2;
                        TypOperandu[Cinnost.TypVysledku.Index].Val = Enums.TYPVAL.FLOAT;
                        switch (TypOperandu[Cinnost.TypVysledku.Index].Oper)
                        {
                            case Enums.TYPOPER.VYSLEDEK:
                                Operand[Cinnost.TypVysledku.Index].Hodnota = 0;
                                break;
                            case Enums.TYPOPER.HODNOTA:
                            case Enums.TYPOPER.POINTER:
                            case Enums.TYPOPER.DELTAPOINTER:
                            case Enums.TYPOPER.POINTERPARAM:
                            case Enums.TYPOPER.IMPPOINTER:
                            case Enums.TYPOPER.DELTAIMPPOINTER:
                                Operand[Cinnost.TypVysledku.Index] = Cinnost.Operand2;
                                break;
                        }
                        break;
                    case Enums.TYPOPERATOR.TODOUBLE:
                        Cinnost.TypVysledku.Val = Enums.TYPVAL.DOUBLE;
                        TypOperandu[Cinnost.TypVysledku.Index] = Cinnost.TypOperandu2;
                        TypOperandu[Cinnost.TypVysledku.Index].Val = Enums.TYPVAL.DOUBLE;
                        switch (TypOperandu[Cinnost.TypVysledku.Index].Oper)
                        {
                            case Enums.TYPOPER.VYSLEDEK:
                                Operand[Cinnost.TypVysledku.Index].Hodnota = 0;
                                break;
                            case Enums.TYPOPER.HODNOTA:
                            case Enums.TYPOPER.POINTER:
                            case Enums.TYPOPER.DELTAPOINTER:
                            case Enums.TYPOPER.POINTERPARAM:
                            case Enums.TYPOPER.IMPPOINTER:
                            case Enums.TYPOPER.DELTAIMPPOINTER:
                                Operand[Cinnost.TypVysledku.Index] = Cinnost.Operand2;
                                break;
                        }
                        break;
                    default:
                        // Arithmetic results keep the type computed above, now recorded under
                        // their slot number.
                        TypOperandu[Cinnost.TypVysledku.Index] = Cinnost.TypVysledku;
                        TypOperandu[Cinnost.TypVysledku.Index].Index = Cinnost.TypVysledku.Index;
                        break;
                }
                // The step's result replaces its left operand in the field lists, and the right
                // operand, operator and priority are removed, shrinking the expression by one
                // operator. The left operand's value entry in this.Operand is left in place.
                this.TypOperandu[index_v_poradi] = Cinnost.TypVysledku;
                this.TypOperandu.RemoveAt(index_v_poradi + 1);
                this.Operand.RemoveAt(index_v_poradi + 1);
                this.Operator.RemoveAt(index_v_poradi);
                this.Priorita.RemoveAt(index_v_poradi);

                // Conversions are left out, since their effect was folded into the slot
                // description.
                if (Cinnost.TypOperace != Enums.TYPOPERATOR.LONGTOFLOAT &&
                    Cinnost.TypOperace != Enums.TYPOPERATOR.FLOATTOLONG &&
                    Cinnost.TypOperace != Enums.TYPOPERATOR.TODOUBLE)
                    MatOperace.Add(Cinnost);
            }

            // A back-to-front pass finishes each step. The result Val is taken from the slot type
            // left by the forward pass, and slot inputs reset that slot's description as it is
            // walked backwards.
            for (index = MatOperace.Count - 1; index >= 0; index--)
            {
                MatOperace[index].TypVysledku.Val = TypOperandu[MatOperace[index].TypVysledku.Index].Val;
                if (MatOperace[index].TypOperandu1.Oper == Enums.TYPOPER.VYSLEDEK)
                {
                    TypOperandu[MatOperace[index].TypOperandu1.Index].Oper = Enums.TYPOPER.VYSLEDEK;
                    TypOperandu[MatOperace[index].TypOperandu1.Index].Val = MatOperace[index].TypOperandu1.Val;
                    TypOperandu[MatOperace[index].TypOperandu1.Index].Index = 0;
                }
                if (MatOperace[index].TypOperandu2.Oper == Enums.TYPOPER.VYSLEDEK)
                {
                    TypOperandu[MatOperace[index].TypOperandu2.Index].Oper = Enums.TYPOPER.VYSLEDEK;
                    TypOperandu[MatOperace[index].TypOperandu2.Index].Val = MatOperace[index].TypOperandu2.Val;
                    TypOperandu[MatOperace[index].TypOperandu2.Index].Index = 0;
                }

                // For a HODNOTA operand, the stored Hodnota is an index into ZasobnikCisel. It is
                // replaced by the number at that index, cast to float for FLOAT and DOUBLE
                // operands and to uint otherwise. For example, index 2 holding 60 becomes Hodnota
                // 60.
                if (MatOperace[index].TypOperandu1.Oper == Enums.TYPOPER.HODNOTA)
                {
                    if (MatOperace[index].TypOperandu1.Val.In(new Enums.TYPVAL[] { Enums.TYPVAL.DOUBLE, Enums.TYPVAL.FLOAT }))
                        MatOperace[index].Operand1.HodnotaFloat = (float)ZasobnikCisel[(int)MatOperace[index].Operand1.Hodnota];
                    else
                        MatOperace[index].Operand1.Hodnota = (uint)ZasobnikCisel[(int)MatOperace[index].Operand1.Hodnota];
                }
                if (MatOperace[index].TypOperandu2.Oper == Enums.TYPOPER.HODNOTA)
                {
                    if (MatOperace[index].TypOperandu2.Val.In(new Enums.TYPVAL[] { Enums.TYPVAL.DOUBLE, Enums.TYPVAL.FLOAT }))
                        MatOperace[index].Operand2.HodnotaFloat = (float)ZasobnikCisel[(int)MatOperace[index].Operand2.Hodnota];
                    else
                        MatOperace[index].Operand2.Hodnota = (uint)ZasobnikCisel[(int)MatOperace[index].Operand2.Hodnota];
                }
            }

            // The operand lists and number stack are emptied here, and Operator and Priorita are
            // already empty after the loop. A new equation therefore has to go through
            // DekodujRovnici again.
            this.Operand.Clear();
            this.TypOperandu.Clear();
            ZasobnikCisel.Clear();
            // If any error was reported, in this method or an earlier stage, the caller gets no
            // partial step list.
            if (ListChyb.Count > 0)
                MatOperace.Clear();
        }
        }
    }
}
