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
            /// Turns a formula string into parallel lists: Operand, Operator and Priorita, plus
            /// errors in ListChyb. Errors are collected rather than thrown, so parsing always runs
            /// to the end of the token list and reports every problem found.
            /// </summary>
            internal void DekodujRovnici(string Rovnice)
            {
                List<string> rt = RegularnyVyrazTokens(Rovnice, false);
                Brackets = 0;
                for (int t = 0; t < rt.Count; t++)
                {
                    TYPOPERAND xRovnice = new TYPOPERAND();
                    switch (rt[t])
                    {
                        case "abs":
                            break;
                        case "(":
                            // Operand.Count greater than Priorita.Count means an operand sits
                            // right before the bracket, as in "2(3+4)". An implicit multiplication
                            // is inserted so the result reads "2*(3+4)".
                            if (Operand.Count > Priorita.Count)
                            {
                                Operator.Add(TYPOPERATOR.NASOBENI);
                                // The pending multiply takes the bracket depth from before the
                                // increment, so it binds at the outer level, not inside the new
                                // bracket.
                                Priorita.Add(new TYPPRIORITA(Brackets, TYPPRIORITA.PSOUCIN, 0));
                            }

                            Brackets++;
                            break;
                        case ")":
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
                            // minus is unary. "-x" is rewritten as "-1 * x" using the unary
                            // priority, so it binds tighter than any binary operator.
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
                            // Unary operators need a placeholder operand on their left to keep
                            // operands and operators alternating. Index 3 with NEOBSAZENO marks
                            // that empty slot, and its Val gives the result type of the operation:
                            // BIT for logical not, LONG for bitwise not, DOUBLE for the
                            // logarithms.
                            xRovnice.Oper = TYPOPER.NEOBSAZENO;
                            xRovnice.Val = TYPVAL.BIT;
                            xRovnice.Index = 3;
                            PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                            PridejOperator(TYPOPERATOR.LOGNEGACE, TYPPRIORITA.UNARNI);
                            // A trailing "!", "&", "&&", "|" or "||" has no right-hand operand, so
                            // it is reported here with a specific error. The operand-count check
                            // at the end would only give a generic error.
                            if (t == rt.Count - 1)
                            {
                                ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_NEGACE_NA_KONCI);
                            }
                            break;
                        case "&":
                            PridejOperator(TYPOPERATOR.BITAND, TYPPRIORITA.BAND);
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
                        case "^":
                            PridejOperator(TYPOPERATOR.BITXOR, TYPPRIORITA.BXOR);
                            break;
                        case "~":
                            xRovnice.Oper = TYPOPER.NEOBSAZENO;
                            xRovnice.Val = TYPVAL.LONG;
                            xRovnice.Index = 3;
                            PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                            PridejOperator(TYPOPERATOR.BOTNEGACE, TYPPRIORITA.UNARNI);
                            break;
                        case "log10":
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
                            // Nahrady splits a token that matches a substitution key. A non-"ADR"
                            // first part is a numeric prefix that is pushed as a LONG operand, and
                            // uint.Parse throws if that part is not a whole number. The token
                            // itself is then replaced by the mapped value and parsed again below.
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
                            // The integer parse comes first, so "5" stays a LONG and only tokens
                            // with a fraction or exponent become FLOAT. A comma is also accepted
                            // as the decimal separator, so "1,5" parses as 1.5 in any culture.
                            if (long.TryParse(rt[t], out lo))
                            {
                                xRovnice.Oper = TYPOPER.HODNOTA;
                                xRovnice.Val = TYPVAL.LONG;
                                PridejOperand(xRovnice, TYP.ZADNY, 0, lo);
                                break;
                            }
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
                                if (int.TryParse(rt[t].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out iResult))
                                {
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.FLOAT;
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, iResult);
                                    break;
                                }
                            }
                            TYP pmTyp = TYP.ZADNY;
                            TYPOPER typoper = TYPOPER.POINTER;
                            byte pomIndex = 0;
                            bool jde;
                            // Conversion prefixes come before the measurement lookup. Each one
                            // strips its prefix from the token, with the strip length matching the
                            // token length (1 or 3 characters), and adds a placeholder plus a
                            // unary cast operator that applies to the operand that follows.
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

                            // The pointer kind starts as plain POINTER and is changed by a delta
                            // or impulse prefix. Only the TIMER, OKNOTARIF and counter cases below
                            // use this kind, while the other measurement types always become plain
                            // POINTER operands.
                            typoper = TYPOPER.POINTER;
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
                                // This check runs after the plain IMP check, with a 4-character
                                // strip. If both tokens match the same text, this later assignment
                                // decides the final kind.
                                rt[t] = rt[t].Substring(4);
                                typoper = TYPOPER.DELTAIMPPOINTER;
                            }

                            pmTyp = NajdiTypZnacky(rt[t], ref pomIndex);
                            // A fresh operand is created so that no Index or Val set by a
                            // conversion-prefix placeholder carries over into the measurement
                            // operand.
                            xRovnice = new TYPOPERAND();
                            switch (pmTyp)
                            {
                                // These types are recognised but cannot be used in a formula. They
                                // break out of the switch and end up reported as a bad character.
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
                                    // The cases use "continue" to go straight to the next token
                                    // and skip the error reporting after the switch. Using "break"
                                    // here would log a valid reference as an error.
                                    continue;
                                case TYP.ANALOGINTDOUBLE:
                                    xRovnice.Oper = TYPOPER.POINTER;
                                    xRovnice.Val = TYPVAL.DOUBLE;
                                    PridejOperand(xRovnice, pmTyp, pomIndex, 0);
                                    continue;
                                case TYP.BINSTAV:
                                case TYP.KONTROLAVSTUPU:
                                case TYP.KODVSTUPU:
                                case TYP.SETPOINT:
                                    xRovnice.Oper = TYPOPER.POINTER;
                                    xRovnice.Val = TYPVAL.BIT;
                                    PridejOperand(xRovnice, pmTyp, pomIndex, 0);
                                    continue;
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
                                    // Counters read as impulses give FLOAT values, while all other
                                    // counter reads give DOUBLE values.
                                    xRovnice.Val = ((typoper == TYPOPER.IMPPOINTER || typoper == TYPOPER.DELTAIMPPOINTER) ? TYPVAL.FLOAT : TYPVAL.DOUBLE);
                                    PridejOperand(xRovnice, pmTyp, pomIndex, 0);
                                    continue;
                                // The time constants are written out as seconds: minute 60, hour
                                // 3600, day 86400. A month is always 31 days (2678400 seconds) and
                                // a year 365 days (31536000 seconds), no matter what the calendar
                                // says. HOURS and APERTURE instead read system parameters at index
                                // 0 and 1.
                                case TYP.KONST_HOURS:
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
                                    PridejOperand(xRovnice, TYP.ZADNY, 0, 31 * 24 * 3600);
                                    continue;
                                case TYP.KONST_YEAR:
                                    xRovnice.Oper = TYPOPER.HODNOTA;
                                    xRovnice.Val = TYPVAL.LONG;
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
                                    // Archive reductions are emitted as POINTERPARAM operands only
                                    // when the device software version is at least 0.6. Otherwise
                                    // the case breaks out, falls through to the bad-character
                                    // check and is reported as an error.
                                    if (OwnerTreeStructure != null && OwnerTreeStructure.ConstParam?.iVerzeSW >= 0.6)
                                    {
                                        xRovnice.Oper = TYPOPER.POINTERPARAM;
                                        xRovnice.Val = TYPVAL.FLOAT;
                                        // Unlike the measurement pointers above, the index goes in
                                        // the value slot and the index argument is 0. Code that
                                        // reads POINTERPARAM operands must read it from there.
                                        PridejOperand(xRovnice, pmTyp, 0, pomIndex);
                                        continue;
                                    }
                                    break;
                                case TYP.USERSTAT:
                                case TYP.MSEC_ARCHRED:
                                    // From software version 0.6 on, these tokens expand to "0.01 *
                                    // <pointer>", so the stored value is scaled by one hundredth.
                                    // On older versions they fall through to the bad-character
                                    // error like the archive reductions.
                                    if (OwnerTreeStructure != null && OwnerTreeStructure.ConstParam?.iVerzeSW >= 0.6)
                                    {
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
                            if (rt[t] != string.Empty)
                            {
                                // A placeholder operand is added even for a bad token, so operands
                                // and operators stay aligned and the later checks do not report a
                                // second, unrelated error.
                                PridejOperand(xRovnice, TYP.ZADNY, 0, 0);
                                ListChyb.Add(ResourceString.CommError(TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_ZNAK) + "\"" + rt[t] + "\"");
                            }
                            break;
                    }
                }
                // A formula that is a single operand, or one with only a single type cast, gets "*
                // 1" appended so the evaluator always has at least one binary operator. The
                // operator is added before the operand to match the expected alternation.
                if (Operator.Count == 0 || (Operator.Count == 1 && Enums.In(Operator[0], TYPOPERATOR.LONGTOFLOAT, TYPOPERATOR.FLOATTOLONG, TYPOPERATOR.TODOUBLE)))
                {
                    TYPOPERAND xRov = new TYPOPERAND();
                    xRov.Oper = TYPOPER.HODNOTA;
                    xRov.Val = TYPVAL.LONG;
                    PridejOperator(TYPOPERATOR.NASOBENI, TYPPRIORITA.SOUCIN);
                    PridejOperand(xRov, TYP.ZADNY, 0, 1);
                }
                // A well-formed sequence has exactly one more operand than operators. Equal counts
                // mean the formula ends in an operator or is missing an operand somewhere.
                if (Operator.Count == Operand.Count)
                {
                    ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_OPERAND);
                }
                // A positive value means brackets are still open. Extra closing brackets are
                // reported on their own at ")" and never make this value negative.
                if (Brackets != 0)
                {
                    ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_UKONCENI_ZAVOREK);
                }
            }
        }
    }
}
