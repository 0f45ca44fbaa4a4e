/*
 * Evaluates a formula that has been compiled into a flat list of MATOPERACE steps held in
 * VyjadreniVyrazu. UpravVyjadreniVyrazu builds that list: it splits MatVyraz into condition, body
 * and remainder parts, compiles each part, and stores them back to back together with their
 * counts. Vypocti uses those counts to choose a range of steps, and evaluates the condition part
 * first when the expression has one. VypoctiVyrazy then runs the chosen range step by step through
 * four scratch slots and returns slot 0. The list and the counts must agree, because Vypocti
 * indexes the list by the counts alone.
 */
using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class ROVNICEDATA : OBJEKTCISLODATA
        {
            #region Methods

            /// <summary>
            /// Runs the steps from iStart up to, but not including, iStop. Each step reads two
            /// operands, applies one operator and writes the result into the scratch slot named by
            /// TypVysledku.Index. The returned value is whatever slot 0 holds at the end, so the
            /// last step that writes slot 0 decides the result, and an empty range returns 0.
            /// </summary>
            public double VypoctiVyrazy(int iStart, int iStop, List<OBJEKTCISLODATA> pouzite, List<double> hodnoty)
            {
                // The slots start at zero on every call, so a step that reads a slot no earlier
                // step in this range wrote gets 0.
                double[] mezivysledky = new double[4];
                for (var i = iStart; i < iStop; i++)
                {
                    MATOPERACE operace = VyjadreniVyrazu[i];
                    // Both operands are computed through VypoctiOperand first, even an operand
                    // that the checks below then replace with a scratch slot.
                    double operand1 = VypoctiOperand(operace.TypOperandu1, operace.Operand1, pouzite, hodnoty);
                    double operand2 = VypoctiOperand(operace.TypOperandu2, operace.Operand2, pouzite, hodnoty);
                    double vysledek = 0;

                    // operand odkazuje na mezivýsledek
                    if (operace.TypOperandu1.Oper == 0)
                        operand1 = mezivysledky[operace.TypOperandu1.Index];
                    if (operace.TypOperandu2.Oper == 0)
                        operand2 = mezivysledky[operace.TypOperandu2.Index];

                    switch (operace.TypOperace)
                    {
                        case Enums.TYPOPERATOR.PLUS:
                            vysledek = operand1 + operand2;
                            break;
                        case Enums.TYPOPERATOR.MINUS:
                            vysledek = operand1 - operand2;
                            break;
                        case Enums.TYPOPERATOR.NASOBENI:
                            vysledek = operand1 * operand2;
                            break;
                        case Enums.TYPOPERATOR.DELENI:
                            // Both tests look at TypOperandu1.Val. A divisor near zero, or one
                            // that truncates to 0 in LONG mode, becomes double.MinValue. In
                            // floating mode 5 / 0 therefore yields 5 / double.MinValue, about
                            // -2.8e-308, rather than infinity.
                            if (Math.Abs(operand2) < double.Epsilon || (operace.TypOperandu1.Val == Enums.TYPVAL.LONG && (long)operand2 == 0))
                                operand2 = double.MinValue;
                            // In LONG mode both operands are truncated before integer division, so
                            // 7.9 / 2.5 becomes 7 / 2 = 3.
                            if (operace.TypOperandu1.Val == Enums.TYPVAL.LONG)
                                vysledek = (long)operand1 / (long)operand2;
                            else
                                vysledek = operand1 / operand2;
                            break;
                        case Enums.TYPOPERATOR.MODULO:
                            // A divisor that truncates to 0 is replaced with double.MinValue, as in
                            // DELENI, so 7 % 0 gives 7 and not a divide-by-zero exception.
                            if ((long)operand2 == 0)
                                operand2 = double.MinValue;
                            vysledek = (long)operand1 % (long)operand2;
                            break;
                        // The comparisons and logical operators produce 1 or 0, so their results
                        // can feed LOGAND, LOGOR or LOGNEGACE in later steps.
                        case Enums.TYPOPERATOR.VETSI:
                            vysledek = operand1 > operand2 ? 1 : 0;
                            break;
                        case Enums.TYPOPERATOR.MENSI:
                            vysledek = operand1 < operand2 ? 1 : 0;
                            break;
                        case Enums.TYPOPERATOR.VETSIROVNO:
                            vysledek = operand1 >= operand2 ? 1 : 0;
                            break;
                        case Enums.TYPOPERATOR.MENSIROVNO:
                            vysledek = operand1 <= operand2 ? 1 : 0;
                            break;
                        case Enums.TYPOPERATOR.ROVNO:
                            vysledek = operand1 == operand2 ? 1 : 0;
                            break;
                        case Enums.TYPOPERATOR.NEROVNO:
                            vysledek = operand1 != operand2 ? 1 : 0;
                            break;
                        case Enums.TYPOPERATOR.LOGNEGACE:
                            // Unary: only operand2 is used, and it is truncated first. So 0.5
                            // counts as false here and gives 1, while LOGAND and LOGOR below treat
                            // 0.5 as true because they test > 0 without truncating.
                            vysledek = (long)operand2 <= 0 ? 1 : 0;
                            break;
                        case Enums.TYPOPERATOR.LOGAND:
                            vysledek = operand1 > 0 && operand2 > 0 ? 1 : 0;
                            break;
                        case Enums.TYPOPERATOR.LOGOR:
                            vysledek = operand1 > 0 || operand2 > 0 ? 1 : 0;
                            break;
                        case Enums.TYPOPERATOR.BITAND:
                            vysledek = (long)operand1 & (long)operand2;
                            break;
                        case Enums.TYPOPERATOR.BITOR:
                            vysledek = (long)operand1 | (long)operand2;
                            break;
                        case Enums.TYPOPERATOR.BITXOR:
                            vysledek = (long)operand1 ^ (long)operand2;
                            break;
                        // Unary like LOGNEGACE: only operand2 is inverted, so ~5 gives -6.
                        case Enums.TYPOPERATOR.BOTNEGACE:
                            vysledek = ~(long)operand2;
                            break;
                        case Enums.TYPOPERATOR.SHIFTRIGHT:
                            // The shift count is cast to byte, and a shift of a long uses only the
                            // low six bits of the count, so 1 << 65 gives 2.
                            vysledek = (long)operand1 >> (byte)operand2;
                            break;
                        case Enums.TYPOPERATOR.SHIFTLEFT:
                            vysledek = (long)operand1 << (byte)operand2;
                            break;
                        case Enums.TYPOPERATOR.FLOATTOLONG:
                            vysledek = (long)operand1;
                            break;
                        case Enums.TYPOPERATOR.LONGTOFLOAT:
                            vysledek = operand1;
                            break;
                        case Enums.TYPOPERATOR.TODOUBLE:
                            vysledek = operand1;
                            break;
                        // Unary on operand2. Math.Log10 and Math.Log return negative infinity for
                        // 0 and NaN for a negative input.
                        case Enums.TYPOPERATOR.MATHLOG10:
                            vysledek = Math.Log10(operand2);
                            break;
                        case Enums.TYPOPERATOR.MATHLN:
                            vysledek = Math.Log(operand2);
                            break;
                        case Enums.TYPOPERATOR.MATHPOW:
                            vysledek = Math.Pow(operand1, operand2);
                            break;
                        case Enums.TYPOPERATOR.DEWPOINT:
                            vysledek = DewPoint(operand1, operand2);
                            break;
                    }

                    // An operator with no case above leaves vysledek at 0, and that 0 is still
                    // stored into the result slot.
                    mezivysledky[operace.TypVysledku.Index] = vysledek;
                }
                return mezivysledky[0];
            }

            /// <summary>
            /// Chooses which part of the list to evaluate. When the body count equals the total
            /// count, the whole list runs as one plain expression.
            /// </summary>
            public double Vypocti(List<OBJEKTCISLODATA> pouzite, List<double> hodnoty)
            {
                int start = 0;
                int stop = PocetOperaci;
                if (PocetOperaciTelaPodminky != PocetOperaci)
                {
                    // podmínka rozhodne, zda se počítá tělo nebo zbytek
                    if (VypoctiVyrazy(0, PocetOperaciPodminky, pouzite, hodnoty) > 0)
                    {
                        // A condition result above 0 runs only the body, which sits directly after
                        // the condition steps. For example, with 3 condition, 4 body and 2
                        // remainder steps (PocetOperaci 9), the body is steps 3 to 6 and the
                        // remainder is steps 7 and 8.
                        start = PocetOperaciPodminky;
                        stop = PocetOperaciPodminky + PocetOperaciTelaPodminky;
                    }
                    else
                    {
                        start = PocetOperaciPodminky + PocetOperaciTelaPodminky;
                        stop = PocetOperaci;
                    }
                }
                return VypoctiVyrazy(start, stop, pouzite, hodnoty);
            }

            /// <summary>
            /// Compiles MatVyraz into VyjadreniVyrazu and the three counts, and returns the
            /// collected parse errors. On any error the list is stored empty and all counts are 0,
            /// so Vypocti then evaluates an empty range and returns 0.
            /// </summary>
            public TreeErrorList UpravVyjadreniVyrazu()
            {
                TreeErrorList chyby = new TreeErrorList();
                List<MATOPERACE> vsechnyOperace = new List<MATOPERACE>();
                List<MATOPERACE> operacePodminky = new List<MATOPERACE>();
                List<MATOPERACE> operaceTela = new List<MATOPERACE>();
                List<MATOPERACE> operaceZbytku = new List<MATOPERACE>();
                MathRozklad rozklad = new MathRozklad(this);

                string vyraz = PrevedOznaceniNaTypy(MatVyraz, false, Bit_NovyFormat);
                // The split result is indexed 0 to 2 as condition, body and remainder, and the
                // same MathRozklad compiles each part into its own list.
                List<string> casti = rozklad.RegularnyVyrazPodmienka(vyraz);
                chyby.Add(rozklad.ProvedVyjadreniVyrazu(casti[0], operacePodminky));
                chyby.Add(rozklad.ProvedVyjadreniVyrazu(casti[1], operaceTela));
                chyby.Add(rozklad.ProvedVyjadreniVyrazu(casti[2], operaceZbytku));

                // The parts are joined only when no error was collected, so a partly compiled
                // expression is never stored.
                if (chyby.Count == 0)
                {
                    vsechnyOperace.AddRange(operacePodminky);
                    vsechnyOperace.AddRange(operaceTela);
                    vsechnyOperace.AddRange(operaceZbytku);
                }

                VyjadreniVyrazu = vsechnyOperace;
                // The counts are stored as byte, so they wrap above 255: a list of 300 steps would
                // record 44.
                PocetOperaci = (byte)vsechnyOperace.Count;
                PocetOperaciPodminky = (byte)operacePodminky.Count;
                PocetOperaciTelaPodminky = (byte)operaceTela.Count;
                return chyby;
            }

            #endregion
        }
    }
}
