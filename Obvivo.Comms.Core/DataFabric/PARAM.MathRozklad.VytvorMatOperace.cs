/*
 * Compiles an equation into a list of MATOPERACE steps, each applying one operator to two operands
 * and writing its result to one of four intermediate-result slots. ProvedVyjadreniVyrazu runs the
 * stages in order: DekodujRovnici, constant folding in OptimalizujCiselneVypocty (which calls
 * Zpocti), flattening in VytvorMatOperace (which takes slots through VolnySlot), merging of
 * repeated steps in OdstranDuplicity, and ZlozRovnici. The stages share the lists Operand,
 * TypOperandu, Operator and Priorita, where operator i joins operand i and operand i + 1. They
 * also share ZasobnikCisel, which holds each constant's value at the index kept in that operand's
 * Hodnota. Errors from all stages gather in ListChyb, and VytvorMatOperace empties the produced
 * list when ListChyb holds any error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class MathRozklad
        {
            internal void Zpocti(int Operand1, TYPOPERATOR Operace, int Operand2)
            {
                double LocRez = 0;
                double LocOperand1 = ZasobnikCisel[(int)Operand[Operand1].Hodnota];
                double LocOperand2 = ZasobnikCisel[(int)Operand[Operand2].Hodnota];
                switch (Operace)
                {
                    case TYPOPERATOR.PLUS:
                        LocRez = LocOperand1 + LocOperand2;
                        break;
                    case TYPOPERATOR.MINUS:
                        LocRez = LocOperand1 - LocOperand2;
                        break;
                    case TYPOPERATOR.NASOBENI:
                        LocRez = LocOperand1 * LocOperand2;
                        break;
                    case TYPOPERATOR.DELENI:
                        // A magnitude below double.Epsilon can only be an exact zero. Such a
                        // divisor becomes double.MinValue, so no infinity or NaN comes out. In the
                        // float branch, 1 / 0 turns into 1 / double.MinValue, about -5.6e-309.
                        if (Math.Abs(LocOperand2) < double.Epsilon)
                        {
                            LocOperand2 = double.MinValue;
                        }

                        // Integer division is used only when the left operand is LONG and the
                        // divisor truncates to a non-zero long. 7 / 2 gives 3, but for 7 / 0.5
                        // (long)0.5 is 0, so the float branch runs and gives 14.
                        if (TypOperandu[Operand1].Val == TYPVAL.LONG && (long)LocOperand2 != 0)
                        {
                            LocRez = (long)LocOperand1 / (long)LocOperand2;
                        }
                        else
                        {
                            LocRez = LocOperand1 / LocOperand2;
                        }

                        break;

                    case TYPOPERATOR.MODULO:
                        // MODULO, the bitwise operators and the shifts truncate both values to
                        // long before working on them. A divisor that truncates to 0 is replaced
                        // as in DELENI, so 7 % 0 gives 7.
                        if ((long)LocOperand2 == 0)
                        {
                            LocOperand2 = double.MinValue;
                        }
                        LocRez = (long)LocOperand1 % (long)LocOperand2;
                        break;
                    // Comparisons work on the full double values and store 1 for true, 0 for
                    // false.
                    case TYPOPERATOR.VETSI:
                        LocRez = LocOperand1 > LocOperand2 ? 1 : 0;
                        break;
                    case TYPOPERATOR.MENSI:
                        LocRez = LocOperand1 < LocOperand2 ? 1 : 0;
                        break;
                    case TYPOPERATOR.VETSIROVNO:
                        LocRez = LocOperand1 >= LocOperand2 ? 1 : 0;
                        break;
                    case TYPOPERATOR.MENSIROVNO:
                        LocRez = LocOperand1 <= LocOperand2 ? 1 : 0;
                        break;
                    case TYPOPERATOR.ROVNO:
                        LocRez = LocOperand1 == LocOperand2 ? 1 : 0;
                        break;
                    case TYPOPERATOR.NEROVNO:
                        LocRez = LocOperand1 != LocOperand2 ? 1 : 0;
                        break;
                    // Unary: only the right value is tested, and anything that truncates to 0 or
                    // below counts as false, so 0.9 gives 1.
                    case TYPOPERATOR.LOGNEGACE:
                        LocRez = (long)LocOperand2 <= 0 ? 1 : 0;
                        break;
                    // LOGAND and LOGOR treat only strictly positive values as true, so -1 with 5
                    // gives 0 for LOGAND and 1 for LOGOR.
                    case TYPOPERATOR.LOGAND:
                        LocRez = (LocOperand1 > 0 && LocOperand2 > 0) ? 1 : 0;
                        break;
                    case TYPOPERATOR.LOGOR:
                        LocRez = (LocOperand1 > 0 || LocOperand2 > 0) ? 1 : 0;
                        break;
                    case TYPOPERATOR.BITAND:
                        LocRez = (long)LocOperand1 & (long)LocOperand2;
                        break;
                    case TYPOPERATOR.BITOR:
                        LocRez = (long)LocOperand1 | (long)LocOperand2;
                        break;
                    case TYPOPERATOR.BITXOR:
                        LocRez = (long)LocOperand1 ^ (long)LocOperand2;
                        break;
                    // Unary complement of the truncated right value, for example 5 gives -6.
                    case TYPOPERATOR.BOTNEGACE:
                        LocRez = ~(long)LocOperand2;
                        break;
                    // The shift count is cast to byte, and C# uses only the low six bits of the
                    // count for a long shift, so a count of 65 shifts by 1.
                    case TYPOPERATOR.SHIFTRIGHT:
                        LocRez = (long)LocOperand1 >> (byte)LocOperand2;
                        break;
                    case TYPOPERATOR.SHIFTLEFT:
                        LocRez = (long)LocOperand1 << (byte)LocOperand2;
                        break;
                    // The conversions only reshape the left value; FLOATTOLONG drops the fraction
                    // toward zero, so 2.9 gives 2 and -2.9 gives -2.
                    case TYPOPERATOR.FLOATTOLONG:
                        LocRez = (long)LocOperand1;
                        break;
                    case TYPOPERATOR.LONGTOFLOAT:
                        LocRez = LocOperand1;
                        break;
                    case TYPOPERATOR.TODOUBLE:
                        LocRez = LocOperand1;
                        break;
                    // Logarithms take the right value; Math.Log10 and Math.Log give NaN for
                    // negative input and negative infinity for 0.
                    case TYPOPERATOR.MATHLOG10:
                        LocRez = Math.Log10(LocOperand2);
                        break;
                    case TYPOPERATOR.MATHLN:
                        LocRez = Math.Log(LocOperand2);
                        break;
                }

                // The right entry is zeroed because the caller drops the right operand from the
                // lists; the folded value lives on in the left entry.
                ZasobnikCisel[(int)Operand[Operand1].Hodnota] = LocRez;
                ZasobnikCisel[(int)Operand[Operand2].Hodnota] = 0;
                // The result type becomes BIT when the priority entry at Operand1's index is MENSI
                // or ROVNO. The type checks below still run afterwards, so a FLOAT or LONG right
                // operand replaces that BIT.
                if ((Priorita[Operand1].Prior == Enums.TYPPRIORITA.MENSI) || (Priorita[Operand1].Prior == Enums.TYPPRIORITA.ROVNO))
                {
                    TypOperandu[Operand1] = new TYPOPERAND { Oper = TYPOPER.HODNOTA, Val = TYPVAL.BIT, Index = TypOperandu[Operand1].Index };
                }

                // FLOAT on either side wins: a FLOAT combined with a LONG ends up FLOAT, so its
                // fraction is kept. LONG applies only when neither operand is FLOAT.
                if ((TypOperandu[Operand1].Val == TYPVAL.FLOAT) || (TypOperandu[Operand2].Val == TYPVAL.FLOAT))
                {
                    TypOperandu[Operand1] = new TYPOPERAND { Oper = TYPOPER.HODNOTA, Val = TYPVAL.FLOAT, Index = TypOperandu[Operand1].Index };
                }
                else if ((TypOperandu[Operand1].Val == TYPVAL.LONG) || (TypOperandu[Operand2].Val == TYPVAL.LONG))
                {
                    TypOperandu[Operand1] = new TYPOPERAND { Oper = TYPOPER.HODNOTA, Val = TYPVAL.LONG, Index = TypOperandu[Operand1].Index };
                }
            }

            /// <summary>
            /// Repeatedly folds a pair of constant operands that the operator priorities allow to
            /// be computed ahead of time, doing one fold per pass. Each pass scans right to left.
            /// The loop ends when a full pass folds nothing or when only two priority entries
            /// remain.
            /// </summary>
            internal void OptimalizujCiselneVypocty()
            {
                while (Priorita.Count != 2)
                {
                    bool provedenVypocet = false;
                    // Priorita1 is an operand index: operand Priorita1 is the right side of
                    // operator Priorita1 - 1, so TypOperandu must hold at least one more entry
                    // than Priorita.
                    for (int Priorita1 = Priorita.Count; Priorita1 > 0; Priorita1--)
                    {
                        if (TypOperandu[Priorita1].Oper == TYPOPER.HODNOTA)
                        {
                            // The right constant may be folded only when it is the last operand or
                            // when the operator on its left has at least the priority of the
                            // operator on its right. Otherwise the constant belongs to the
                            // stronger operator on its right and is left alone.
                            if ((Priorita1 == Priorita.Count) || (Priorita[Priorita1 - 1] >= Priorita[Priorita1]))
                            {
                                // Walks left from the right constant, trying the adjacent operand
                                // first, in search of a left constant joined at the same priority.
                                for (int Priorita2 = Priorita1; Priorita2 > 0; Priorita2--)
                                {
                                    // The walk stops at an operator with a larger Brackets value
                                    // than the operator being folded, so constants are not
                                    // combined across it.
                                    if (Priorita[Priorita1 - 1].Brackets < Priorita[Priorita2 - 1].Brackets)
                                    {
                                        break;
                                    }

                                    // Only a constant whose own operator has the same priority as
                                    // the folding operator qualifies; any other operand is skipped
                                    // and the walk goes on to the left.
                                    if ((TypOperandu[Priorita2 - 1].Oper == TYPOPER.HODNOTA) && (Priorita[Priorita1 - 1] == Priorita[Priorita2 - 1]))
                                    {
                                        // Priorita2 - 1 must be at least 1 because the next check
                                        // reads the operator before it, so operand 0 is never the
                                        // left side of a fold.
                                        if (Priorita2 >= 2)
                                        {
                                            // The operator before the left constant must not
                                            // outrank the folding operator, otherwise the constant
                                            // belongs to that operator.
                                            if (Priorita[Priorita1 - 1] >= Priorita[Priorita2 - 2])
                                            {
                                                // Example: operands 2, x and 3 sit at indices 1 to
                                                // 3, joined by two + of equal priority. With
                                                // Priorita1 = 3 the walk skips x and stops at
                                                // Priorita2 = 2. Zpocti(1, +, 3) then stores 5 at
                                                // operand 1, which leaves 5 + x.
                                                Zpocti(Priorita2 - 1, Operator[Priorita1 - 1], Priorita1);
                                                // The right constant at Priorita1 is removed. Its
                                                // value now lives in the left constant, so it is
                                                // not lost.
                                                Operand.RemoveAt(Priorita1);
                                                TypOperandu.RemoveAt(Priorita1);
                                                // Drops the operator that joined the right constant,
                                                // at index Priorita1 - 1, so the four lists stay
                                                // aligned.
                                                Priorita.RemoveAt(Priorita1 - 1);
                                                Operator.RemoveAt(Priorita1 - 1);
                                                provedenVypocet = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // Leaves the scan after one fold, since the removals shifted all
                                // later indices.
                                if (provedenVypocet)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // A pass without a fold means nothing more can be folded.
                    if (!provedenVypocet)
                    {
                        break;
                    }
                }
            }

            /// <summary>
            /// Claims the lowest free slot and returns its index. When all slots are taken it
            /// claims nothing and returns Sloty.Length, which VytvorMatOperace reports as an error.
            /// Because low slots are taken first, slot 3 is the last one used, and OdstranDuplicity
            /// uses it as its relocation target.
            /// </summary>
            internal byte VolnySlot(bool[] Sloty)
            {
                for (byte I = 0; I < Sloty.Length; I++)
                {
                    if (!Sloty[I])
                    {
                        Sloty[I] = true;
                        return I;
                    }
                }

                return (byte)Sloty.Length;
            }

            /// <summary>
            /// Turns the flat operand and operator lists into MatOperace steps. Each pass picks one
            /// operator, emits a step for it and its two operands, and collapses them into a single
            /// result operand, so after Priorita.Count passes the lists are empty. Sloty marks
            /// which of the four slots hold live values, and Mezivysledek and TypMezivysledek
            /// record what each slot currently stands for. A closing backward pass sets the step
            /// result types and swaps constant stack indices for values.
            /// </summary>
            internal void VytvorMatOperace(List<PARAM.MATOPERACE> MatOperace)
            {
                bool[] Sloty = new bool[4];

                int I = 0;
                TYPOPERAND[] TypMezivysledek = new TYPOPERAND[4];
                ADRESATYPCISLO[] Mezivysledek = new ADRESATYPCISLO[4];
                // One pass per operator; each pass removes exactly one Priorita entry.
                for (int Count = Priorita.Count; Count > 0; Count--)
                {
                    I = Priorita.Count - 1;

                    for (int Index = Priorita.Count - 2; Index >= 0; Index--)
                    {
                        // An operator whose left operand is already a slot result is taken at once
                        // when neither neighbouring operator has a higher priority. This consumes
                        // a pending result early and frees its slot.
                        if (TypOperandu[Index].Oper == TYPOPER.VYSLEDEK)
                        {
                            if ((Index == 0) || (Priorita[Index - 1] <= Priorita[Index]))
                            {
                                if (Priorita[Index] >= Priorita[Index + 1])
                                {
                                    I = Index;
                                    break;
                                }
                            }
                        }

                        if (Priorita[Index] >= Priorita[I])
                        {
                            I = Index;
                        }
                    }

                    // Copies the chosen operator's operands; operands that are slot results are
                    // swapped below for what their slots hold.
                    MATOPERACE M = new MATOPERACE();
                    M.TypOperandu1 = TypOperandu[I];
                    M.TypOperandu2 = TypOperandu[I + 1];
                    M.Operand1 = Operand[I];
                    M.Operand2 = Operand[I + 1];
                    // Frees the slots of result operands before a slot is claimed for this step,
                    // so a step may write a slot it reads. Example: with a*b in slot 0 and c*d in
                    // slot 1, the + frees both and VolnySlot hands back slot 0.
                    if (M.TypOperandu1.Oper == TYPOPER.VYSLEDEK)
                    {
                        Sloty[M.TypOperandu1.Index] = false;
                    }

                    if (M.TypOperandu2.Oper == TYPOPER.VYSLEDEK)
                    {
                        Sloty[M.TypOperandu2.Index] = false;
                    }

                    M.TypOperace = Operator[I];
                    M.TypVysledku.Index = VolnySlot(Sloty);
                    // Index 4 means all four slots hold live values, so ROVNICE_SLOZITA is
                    // recorded.
                    if (M.TypVysledku.Index >= 4)
                    {
                        ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_SLOZITA, null);
                    }

                    // A result operand is replaced by its slot's contents. Normally that is a
                    // VYSLEDEK reference to the slot, but after a conversion it is the original
                    // operand itself carrying the converted type.
                    if (M.TypOperandu1.Oper == TYPOPER.VYSLEDEK)
                    {
                        M.Operand1 = Mezivysledek[M.TypOperandu1.Index];
                        M.TypOperandu1 = TypMezivysledek[M.TypOperandu1.Index];
                    }

                    if (M.TypOperandu2.Oper == TYPOPER.VYSLEDEK)
                    {
                        M.Operand2 = Mezivysledek[M.TypOperandu2.Index];
                        M.TypOperandu2 = TypMezivysledek[M.TypOperandu2.Index];
                    }

                    // The step's type follows a LONG or FLOAT left operand, and DOUBLE on either
                    // side overrides both. So a LONG left with a FLOAT right gives LONG here.
                    if (M.TypOperandu1.Val == TYPVAL.LONG)
                    {
                        M.TypVysledku.Val = TYPVAL.LONG;
                    }

                    if (M.TypOperandu1.Val == TYPVAL.FLOAT)
                    {
                        M.TypVysledku.Val = TYPVAL.FLOAT;
                    }

                    if ((M.TypOperandu1.Val == TYPVAL.DOUBLE) || (M.TypOperandu2.Val == TYPVAL.DOUBLE))
                    {
                        M.TypVysledku.Val = TYPVAL.DOUBLE;
                    }

                    // Records the slot's type for later readers. Bitwise operators and MODULO give
                    // LONG, logic operators and comparisons give BIT, logarithms and MATHPOW give
                    // DOUBLE, and DEWPOINT gives FLOAT. Other operators keep the type computed
                    // above. The switch writes these types only to the slot, and the closing pass
                    // copies them into the steps.
                    switch (M.TypOperace)
                    {
                        case TYPOPERATOR.BITAND:
                        case TYPOPERATOR.BITOR:
                        case TYPOPERATOR.BITXOR:
                        case TYPOPERATOR.BOTNEGACE:
                        case TYPOPERATOR.SHIFTLEFT:
                        case TYPOPERATOR.SHIFTRIGHT:
                        case TYPOPERATOR.MODULO:
                            TypMezivysledek[M.TypVysledku.Index].Oper = TYPOPER.VYSLEDEK;
                            TypMezivysledek[M.TypVysledku.Index].Val = TYPVAL.LONG;
                            TypMezivysledek[M.TypVysledku.Index].Index = M.TypVysledku.Index;
                            // These operators work on integers, so a FLOAT or DOUBLE right operand
                            // records ROVNICE_LONG_OPERACE; the left operand is not checked.
                            if ((M.TypOperandu2.Val == TYPVAL.FLOAT) || (M.TypOperandu2.Val == TYPVAL.DOUBLE))
                            {
                                ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_LONG_OPERACE, null);
                            }

                            break;
                        case TYPOPERATOR.LOGNEGACE:
                        case TYPOPERATOR.LOGAND:
                        case TYPOPERATOR.LOGOR:
                            TypMezivysledek[M.TypVysledku.Index].Oper = TYPOPER.VYSLEDEK;
                            TypMezivysledek[M.TypVysledku.Index].Val = TYPVAL.BIT;
                            TypMezivysledek[M.TypVysledku.Index].Index = M.TypVysledku.Index;
                            if ((M.TypOperandu2.Val == TYPVAL.FLOAT) || (M.TypOperandu2.Val == TYPVAL.DOUBLE))
                            {
                                ListChyb.Add(TYPEERRORCOMMUNICATION.ROVNICE_LONG_OPERACE, null);
                            }

                            break;
                        case TYPOPERATOR.MATHLN:
                        case TYPOPERATOR.MATHLOG10:
                        case TYPOPERATOR.MATHPOW:
                            TypMezivysledek[M.TypVysledku.Index].Oper = TYPOPER.VYSLEDEK;
                            TypMezivysledek[M.TypVysledku.Index].Val = TYPVAL.DOUBLE;
                            TypMezivysledek[M.TypVysledku.Index].Index = M.TypVysledku.Index;
                            break;
                        case TYPOPERATOR.DEWPOINT:
                            TypMezivysledek[M.TypVysledku.Index].Oper = TYPOPER.VYSLEDEK;
                            TypMezivysledek[M.TypVysledku.Index].Val = TYPVAL.FLOAT;
                            TypMezivysledek[M.TypVysledku.Index].Index = M.TypVysledku.Index;
                            break;
                        case TYPOPERATOR.VETSI:
                        case TYPOPERATOR.MENSI:
                        case TYPOPERATOR.VETSIROVNO:
                        case TYPOPERATOR.MENSIROVNO:
                        case TYPOPERATOR.ROVNO:
                        case TYPOPERATOR.NEROVNO:
                            TypMezivysledek[M.TypVysledku.Index].Oper = TYPOPER.VYSLEDEK;
                            TypMezivysledek[M.TypVysledku.Index].Val = TYPVAL.BIT;
                            TypMezivysledek[M.TypVysledku.Index].Index = M.TypVysledku.Index;
                            break;
                        // A conversion emits no step. Instead, the result slot is made to stand
                        // for the right operand itself with the new type, so the step that reads
                        // the slot gets the original operand directly. When the right operand
                        // resolves to a slot reference, the slot's Mezivysledek entry gets Hodnota
                        // 0.
                        case TYPOPERATOR.FLOATTOLONG:
                            M.TypVysledku.Val = TYPVAL.LONG;
                            TypMezivysledek[M.TypVysledku.Index] = M.TypOperandu2;
                            TypMezivysledek[M.TypVysledku.Index].Val = TYPVAL.LONG;
                            switch (TypMezivysledek[M.TypVysledku.Index].Oper)
                            {
                                case TYPOPER.VYSLEDEK:
                                    Mezivysledek[M.TypVysledku.Index].Hodnota = 0;
                                    break;
                                case TYPOPER.HODNOTA:
                                case TYPOPER.POINTER:
                                case TYPOPER.DELTAPOINTER:
                                case TYPOPER.POINTERPARAM:
                                case TYPOPER.IMPPOINTER:
                                case TYPOPER.DELTAIMPPOINTER:
                                    Mezivysledek[M.TypVysledku.Index] = M.Operand2;
                                    break;
                            }

                            break;
                        // Same as FLOATTOLONG, with FLOAT as the new type.
                        case TYPOPERATOR.LONGTOFLOAT:
                            M.TypVysledku.Val = TYPVAL.FLOAT;
                            TypMezivysledek[M.TypVysledku.Index] = M.TypOperandu2;
                            TypMezivysledek[M.TypVysledku.Index].Val = TYPVAL.FLOAT;
                            switch (TypMezivysledek[M.TypVysledku.Index].Oper)
                            {
                                case TYPOPER.VYSLEDEK:
                                    Mezivysledek[M.TypVysledku.Index].Hodnota = 0;
                                    break;
                                case TYPOPER.HODNOTA:
                                case TYPOPER.POINTER:
                                case TYPOPER.DELTAPOINTER:
                                case TYPOPER.POINTERPARAM:
                                case TYPOPER.IMPPOINTER:
                                case TYPOPER.DELTAIMPPOINTER:
                                    Mezivysledek[M.TypVysledku.Index] = M.Operand2;
                                    break;
                            }

                            break;
                        // Same as FLOATTOLONG, with DOUBLE as the new type.
                        case TYPOPERATOR.TODOUBLE:
                            M.TypVysledku.Val = TYPVAL.DOUBLE;
                            TypMezivysledek[M.TypVysledku.Index] = M.TypOperandu2;
                            TypMezivysledek[M.TypVysledku.Index].Val = TYPVAL.DOUBLE;
                            switch (TypMezivysledek[M.TypVysledku.Index].Oper)
                            {
                                case TYPOPER.VYSLEDEK:
                                    Mezivysledek[M.TypVysledku.Index].Hodnota = 0;
                                    break;
                                case TYPOPER.HODNOTA:
                                case TYPOPER.POINTER:
                                case TYPOPER.DELTAPOINTER:
                                case TYPOPER.POINTERPARAM:
                                case TYPOPER.IMPPOINTER:
                                case TYPOPER.DELTAIMPPOINTER:
                                    Mezivysledek[M.TypVysledku.Index] = M.Operand2;
                                    break;
                            }

                            break;
                        // Arithmetic and any other operator: the slot takes the type computed
                        // above.
                        default:
                            TypMezivysledek[M.TypVysledku.Index] = M.TypVysledku;
                            TypMezivysledek[M.TypVysledku.Index].Index = M.TypVysledku.Index;
                            break;
                    }


                    TypOperandu[I] = M.TypVysledku;
                    TypOperandu.RemoveAt(I + 1);
                    Operand.RemoveAt(I + 1);
                    Operator.RemoveAt(I);
                    Priorita.RemoveAt(I);
                    // Conversion steps are left out; their effect exists only in the slot contents
                    // set above.
                    if ((M.TypOperace != TYPOPERATOR.LONGTOFLOAT) && (M.TypOperace != TYPOPERATOR.FLOATTOLONG) && (M.TypOperace != TYPOPERATOR.TODOUBLE))
                    {
                        MatOperace.Add(M);
                    }
                }

                // Walks the steps backwards. Each reader recorded a slot's type at read time, and
                // writing that type back before the writer is reached restores the type the writer
                // gave the slot, even if a later step reused the slot.
                for (int Index = MatOperace.Count - 1; Index >= 0; Index--)
                {
                    // The step receives the slot type, which at this point is the type its readers
                    // saw.
                    MatOperace[Index].TypVysledku.Val = TypMezivysledek[MatOperace[Index].TypVysledku.Index].Val;
                    if (MatOperace[Index].TypOperandu1.Oper == TYPOPER.VYSLEDEK)
                    {
                        TypMezivysledek[MatOperace[Index].TypOperandu1.Index].Oper = TYPOPER.VYSLEDEK;
                        TypMezivysledek[MatOperace[Index].TypOperandu1.Index].Val = MatOperace[Index].TypOperandu1.Val;
                        TypMezivysledek[MatOperace[Index].TypOperandu1.Index].Index = 0;
                    }

                    if (MatOperace[Index].TypOperandu2.Oper == TYPOPER.VYSLEDEK)
                    {
                        TypMezivysledek[MatOperace[Index].TypOperandu2.Index].Oper = TYPOPER.VYSLEDEK;
                        TypMezivysledek[MatOperace[Index].TypOperandu2.Index].Val = MatOperace[Index].TypOperandu2.Val;
                        TypMezivysledek[MatOperace[Index].TypOperandu2.Index].Index = 0;
                    }

                    // Constant operands still carry a ZasobnikCisel index in Hodnota, and here it
                    // is replaced by the value. FLOAT and DOUBLE values are narrowed to float in
                    // HodnotaFloat; others are truncated to uint in Hodnota, so 3.7 in a LONG step
                    // becomes 3. Each step is visited once, which matters because Hodnota is no
                    // longer an index afterwards.
                    if (MatOperace[Index].TypOperandu1.Oper == TYPOPER.HODNOTA)
                    {
                        if (MatOperace[Index].TypOperandu1.Val.In(TYPVAL.DOUBLE, TYPVAL.FLOAT))
                        {
                            MatOperace[Index].Operand1.HodnotaFloat = (float)ZasobnikCisel[(int)MatOperace[Index].Operand1.Hodnota];
                        }
                        else
                        {
                            MatOperace[Index].Operand1.Hodnota = (uint)ZasobnikCisel[(int)MatOperace[Index].Operand1.Hodnota];
                        }
                    }

                    if (MatOperace[Index].TypOperandu2.Oper == TYPOPER.HODNOTA)
                    {
                        if (MatOperace[Index].TypOperandu2.Val.In(TYPVAL.DOUBLE, TYPVAL.FLOAT))
                        {
                            MatOperace[Index].Operand2.HodnotaFloat = (float)ZasobnikCisel[(int)MatOperace[Index].Operand2.Hodnota];
                        }
                        else
                        {
                            MatOperace[Index].Operand2.Hodnota = (uint)ZasobnikCisel[(int)MatOperace[Index].Operand2.Hodnota];
                        }
                    }
                }

                // The stack and operand lists are no longer needed; Priorita and Operator are
                // already empty from the removals.
                Operand.Clear();
                TypOperandu.Clear();
                ZasobnikCisel.Clear();

                // Any error recorded along the way leaves the caller with no steps.
                if (ListChyb.Count > 0)
                {
                    MatOperace.Clear();
                }
            }

            /// <summary>
            /// Per-slot, per-step state for OdstranDuplicity: Aktual where the step writes the
            /// slot, Obsadeny where the slot holds a value a later step still reads, and Volny
            /// otherwise.
            /// </summary>
            private enum eMezivysledek : int
            {
                Volny,
                Obsadeny,
                Aktual
            }

            /// <summary>
            /// Removes steps that repeat an earlier computation and points the readers of a removed
            /// step at a slot holding the earlier result. Each round builds a slot-by-step map of
            /// where values are written and still live. It then finds one duplicate that one of
            /// three ways can remove, removes it and starts over, because a removal shifts step
            /// indices. Finally, steps that add an operand to itself become multiplications by 2.
            /// </summary>
            internal void OdstranDuplicity(List<PARAM.MATOPERACE> MatOperace)
            {
                eMezivysledek[,] MatSlot;

                bool RefreshMatice;
                do
                {
                    // Rebuilt every round, since the previous round removed a step.
                    MatSlot = new eMezivysledek[4, MatOperace.Count];
                    RefreshMatice = false;

                    for (int IndexHoleSmycka = 0; IndexHoleSmycka < MatOperace.Count; IndexHoleSmycka++)
                    {
                        if (MatOperace[IndexHoleSmycka].TypVysledku.Oper == TYPOPER.VYSLEDEK)
                        {
                            // Marks this step as the writer of its result slot.
                            MatSlot[MatOperace[IndexHoleSmycka].TypVysledku.Index, IndexHoleSmycka] = eMezivysledek.Aktual;
                        }

                        // For each slot this step reads, marks the earlier steps back to that
                        // slot's writer as Obsadeny. Example: step 0 writes slot 0, step 1 writes
                        // slot 1, and step 2 reads both and writes slot 0. The slot 0 row becomes
                        // Aktual, Obsadeny, Aktual, and the slot 1 row becomes Volny, Aktual,
                        // Volny.
                        for (int IndexSlot = 0; IndexSlot < 4; IndexSlot++)
                        {
                            if (((MatOperace[IndexHoleSmycka].TypOperandu1.Oper == TYPOPER.VYSLEDEK) && (MatOperace[IndexHoleSmycka].TypOperandu1.Index == IndexSlot)) ||
                                 ((MatOperace[IndexHoleSmycka].TypOperandu2.Oper == TYPOPER.VYSLEDEK) && (MatOperace[IndexHoleSmycka].TypOperandu2.Index == IndexSlot)))
                            {
                                for (int IndexZpetneSmycky = IndexHoleSmycka - 1; IndexZpetneSmycky >= 0; IndexZpetneSmycky--)
                                {
                                    if (MatSlot[IndexSlot, IndexZpetneSmycky] != eMezivysledek.Volny)
                                    {
                                        break;
                                    }

                                    MatSlot[IndexSlot, IndexZpetneSmycky] = eMezivysledek.Obsadeny;
                                }
                            }
                        }
                    }


                    // Looks for an equal pair, with IndexOperandu1 before IndexOperandu2. The
                    // inner loop ends with IndexOperandu2 below MatOperace.Count only when it
                    // accepted a pair.
                    for (int IndexOperandu1 = 0; IndexOperandu1 < (MatOperace.Count - 1); IndexOperandu1++)
                    {
                        int IndexOperandu2 = IndexOperandu1 + 1;
                        for (; IndexOperandu2 < MatOperace.Count; IndexOperandu2++)
                        {
                            // The steps must have equal operands, operand types (slot indices
                            // included), operator, and result kind and type; only the result slot
                            // may differ.
                            if ((MatOperace[IndexOperandu1].TypOperandu1 == MatOperace[IndexOperandu2].TypOperandu1) && (MatOperace[IndexOperandu1].TypOperandu2 == MatOperace[IndexOperandu2].TypOperandu2) &&
                                (MatOperace[IndexOperandu1].Operand1 == MatOperace[IndexOperandu2].Operand1) && (MatOperace[IndexOperandu1].Operand2 == MatOperace[IndexOperandu2].Operand2) &&
                                (MatOperace[IndexOperandu1].TypOperace == MatOperace[IndexOperandu2].TypOperace) && (MatOperace[IndexOperandu1].TypVysledku.Oper == MatOperace[IndexOperandu2].TypVysledku.Oper) &&
                                (MatOperace[IndexOperandu1].TypVysledku.Val == MatOperace[IndexOperandu2].TypVysledku.Val))
                            {
                                // A step reading no slots depends only on its inputs, so equality
                                // alone accepts the pair.
                                if ((MatOperace[IndexOperandu1].TypOperandu1.Oper != TYPOPER.VYSLEDEK) && (MatOperace[IndexOperandu1].TypOperandu2.Oper != TYPOPER.VYSLEDEK)) break;

                                // When a slot is read, the pair is accepted only if no step from
                                // IndexOperandu1 up to just before IndexOperandu2 writes that
                                // slot, so both steps read the same value. IndexOperandu1 itself
                                // counts, so a step like slot0 = slot0 + a blocks the match.
                                int IndexUpdatSmycka = IndexOperandu1; //celkem kontroluje max os 2 mezivysledku
                                for (; IndexUpdatSmycka < IndexOperandu2; IndexUpdatSmycka++)
                                {
                                    if (((MatOperace[IndexOperandu1].TypOperandu1.Oper == TYPOPER.VYSLEDEK) && (MatSlot[(byte)MatOperace[IndexOperandu1].TypOperandu1.Index, IndexUpdatSmycka] == eMezivysledek.Aktual)) ||
                                        ((MatOperace[IndexOperandu1].TypOperandu2.Oper == TYPOPER.VYSLEDEK) && (MatSlot[(byte)MatOperace[IndexOperandu1].TypOperandu2.Index, IndexUpdatSmycka] == eMezivysledek.Aktual)))
                                    {
                                        break;
                                    }
                                }
                                if (IndexUpdatSmycka >= IndexOperandu2)
                                {
                                    // stejna operace
                                    break;
                                }
                            }
                        }

                        // Three ways to drop the later step are tried in turn. The first one that
                        // applies removes it, sets RefreshMatice and leaves the scan. If none
                        // applies, the search moves on to the next IndexOperandu1.
                        if (IndexOperandu2 < MatOperace.Count)
                        {
                            bool vysledekPouzitDal = false;
                            // First way: keep the earlier result in its own slot. It fails if
                            // another step overwrites that slot first. It succeeds on reaching the
                            // first step after IndexOperandu2 where the later result's slot is no
                            // longer Obsadeny, which is its last reader.
                            int IndexUpdatSmycka = IndexOperandu1 + 1;
                            for (; IndexUpdatSmycka < MatOperace.Count; IndexUpdatSmycka++)
                            {
                                if ((MatSlot[MatOperace[IndexOperandu1].TypVysledku.Index, IndexUpdatSmycka] == eMezivysledek.Aktual) && (IndexUpdatSmycka != IndexOperandu2)) break; // pokud se vysledek prepisuje dialsi operaci
                                if ((MatSlot[MatOperace[IndexOperandu2].TypVysledku.Index, IndexUpdatSmycka] != eMezivysledek.Obsadeny) && (IndexUpdatSmycka > IndexOperandu2))
                                {
                                    vysledekPouzitDal = true;
                                    break;
                                }
                            }

                            if (vysledekPouzitDal)
                            {
                                // Readers of the later result are switched to the earlier result,
                                // up to the next step that overwrites the later result's slot.
                                IndexUpdatSmycka = IndexOperandu2 + 1;
                                for (; IndexUpdatSmycka < MatOperace.Count; IndexUpdatSmycka++)
                                {
                                    if (MatOperace[IndexUpdatSmycka].TypOperandu1 == MatOperace[IndexOperandu2].TypVysledku)
                                    {
                                        MatOperace[IndexUpdatSmycka].TypOperandu1 = MatOperace[IndexOperandu1].TypVysledku;
                                    }

                                    if (MatOperace[IndexUpdatSmycka].TypOperandu2 == MatOperace[IndexOperandu2].TypVysledku)
                                    {
                                        MatOperace[IndexUpdatSmycka].TypOperandu2 = MatOperace[IndexOperandu1].TypVysledku;
                                    }

                                    if (MatSlot[MatOperace[IndexOperandu2].TypVysledku.Index, IndexUpdatSmycka] == eMezivysledek.Aktual) break;
                                }

                                MatOperace.RemoveAt(IndexOperandu2);
                                RefreshMatice = true;
                                break;
                            }


                            // Second way: if the later step's slot is Volny at every step from
                            // IndexOperandu1 to just before IndexOperandu2, the earlier step can
                            // write its result there instead.
                            bool vysledekPrvniUz = false;
                            IndexUpdatSmycka = IndexOperandu2 - 1;
                            for (; IndexUpdatSmycka >= 0; IndexUpdatSmycka--)
                            {
                                if (MatSlot[MatOperace[IndexOperandu2].TypVysledku.Index, IndexUpdatSmycka] != eMezivysledek.Volny)
                                {
                                    break;
                                }
                            }
                            if (IndexUpdatSmycka < IndexOperandu1) vysledekPrvniUz = true;

                            if (vysledekPrvniUz)
                            {
                                // Readers of the earlier result move to the later step's slot
                                // until the earlier slot is overwritten, and the earlier step is
                                // then set to write that slot.
                                IndexUpdatSmycka = IndexOperandu1 + 1;
                                for (; IndexUpdatSmycka < MatOperace.Count; IndexUpdatSmycka++)
                                {
                                    if (MatOperace[IndexUpdatSmycka].TypOperandu1 == MatOperace[IndexOperandu1].TypVysledku)
                                    {
                                        MatOperace[IndexUpdatSmycka].TypOperandu1 = MatOperace[IndexOperandu2].TypVysledku;
                                    }

                                    if (MatOperace[IndexUpdatSmycka].TypOperandu2 == MatOperace[IndexOperandu1].TypVysledku)
                                    {
                                        MatOperace[IndexUpdatSmycka].TypOperandu2 = MatOperace[IndexOperandu2].TypVysledku;
                                    }

                                    if (MatSlot[MatOperace[IndexOperandu1].TypVysledku.Index, IndexUpdatSmycka] == eMezivysledek.Aktual) break;
                                }

                                MatOperace[IndexOperandu1].TypVysledku = MatOperace[IndexOperandu2].TypVysledku;
                                MatOperace.RemoveAt(IndexOperandu2);
                                RefreshMatice = true;
                                break;
                            }


                            // Third way: move both results to slot 3. This is allowed when slot 3
                            // is Volny from IndexOperandu1 up to the last use of the later result.
                            bool presun = false;
                            IndexUpdatSmycka = IndexOperandu1;
                            for (; IndexUpdatSmycka < MatOperace.Count; IndexUpdatSmycka++)
                            {
                                if (MatSlot[3, IndexUpdatSmycka] != eMezivysledek.Volny) break;
                                if ((MatSlot[MatOperace[IndexOperandu2].TypVysledku.Index, IndexUpdatSmycka] != eMezivysledek.Obsadeny) && (IndexUpdatSmycka > IndexOperandu2))
                                {
                                    presun = true;
                                    break;
                                }
                            }

                            if (presun)
                            {
                                // Readers of the earlier result, up to the next write of its old
                                // slot, now read slot 3.
                                IndexUpdatSmycka = IndexOperandu1 + 1;
                                for (; IndexUpdatSmycka < MatOperace.Count; IndexUpdatSmycka++)
                                {
                                    if (MatOperace[IndexUpdatSmycka].TypOperandu1 == MatOperace[IndexOperandu1].TypVysledku)
                                    {
                                        MatOperace[IndexUpdatSmycka].TypOperandu1 = MatOperace[IndexUpdatSmycka].TypOperandu1;
                                        MatOperace[IndexUpdatSmycka].TypOperandu1.Index = 3;
                                    }

                                    if (MatOperace[IndexUpdatSmycka].TypOperandu2 == MatOperace[IndexOperandu1].TypVysledku)
                                    {
                                        MatOperace[IndexUpdatSmycka].TypOperandu2 = MatOperace[IndexUpdatSmycka].TypOperandu2;
                                        MatOperace[IndexUpdatSmycka].TypOperandu2.Index = 3;
                                    }

                                    if (MatSlot[MatOperace[IndexOperandu1].TypVysledku.Index, IndexUpdatSmycka] == eMezivysledek.Aktual) break;
                                }

                                MatOperace[IndexOperandu1].TypVysledku = MatOperace[IndexOperandu1].TypVysledku;
                                // The earlier step now writes slot 3.
                                MatOperace[IndexOperandu1].TypVysledku.Index = 3;

                                // Readers of the later result likewise read slot 3, so the later
                                // step can go.
                                IndexUpdatSmycka = IndexOperandu2 + 1;
                                for (; IndexUpdatSmycka < MatOperace.Count; IndexUpdatSmycka++)
                                {
                                    if (MatOperace[IndexUpdatSmycka].TypOperandu1 == MatOperace[IndexOperandu2].TypVysledku)
                                    {
                                        MatOperace[IndexUpdatSmycka].TypOperandu1 = MatOperace[IndexUpdatSmycka].TypOperandu1;
                                        MatOperace[IndexUpdatSmycka].TypOperandu1.Index = 3;
                                    }

                                    if (MatOperace[IndexUpdatSmycka].TypOperandu2 == MatOperace[IndexOperandu2].TypVysledku)
                                    {
                                        MatOperace[IndexUpdatSmycka].TypOperandu2 = MatOperace[IndexUpdatSmycka].TypOperandu2;
                                        MatOperace[IndexUpdatSmycka].TypOperandu2.Index = 3;
                                    }

                                    if (MatSlot[MatOperace[IndexOperandu2].TypVysledku.Index, IndexUpdatSmycka] == eMezivysledek.Aktual) break;
                                }

                                MatOperace.RemoveAt(IndexOperandu2);
                                RefreshMatice = true;
                                break;
                            }
                        }
                    }
                } while (RefreshMatice);


                // Turns a step that adds an operand to itself into a multiplication by the
                // constant 2. The 2 is stored as a value, not as a ZasobnikCisel index, because
                // VytvorMatOperace already replaced indices with values. Example: a FLOAT slot1 +
                // slot1 becomes slot1 * 2.0.
                for (int IndexOp = 0; IndexOp < MatOperace.Count; IndexOp++)
                {
                    if ((MatOperace[IndexOp].TypOperandu1 == MatOperace[IndexOp].TypOperandu2) && (MatOperace[IndexOp].Operand1 == MatOperace[IndexOp].Operand2) && (MatOperace[IndexOp].TypOperace == TYPOPERATOR.PLUS))
                    {
                        if ((MatOperace[IndexOp].TypOperandu1.Val == TYPVAL.FLOAT) || (MatOperace[IndexOp].TypOperandu1.Val == TYPVAL.DOUBLE))
                        {
                            MatOperace[IndexOp].TypOperandu2.Oper = TYPOPER.HODNOTA;
                            MatOperace[IndexOp].TypOperandu2.Val = TYPVAL.FLOAT;
                            MatOperace[IndexOp].TypOperandu2.Index = 0;
                            MatOperace[IndexOp].Operand2.HodnotaFloat = 2;
                        }
                        else
                        {
                            MatOperace[IndexOp].TypOperandu2.Oper = TYPOPER.HODNOTA;
                            MatOperace[IndexOp].TypOperandu2.Val = TYPVAL.LONG;
                            MatOperace[IndexOp].TypOperandu2.Index = 0;
                            MatOperace[IndexOp].Operand2.Hodnota = 2;
                        }

                        MatOperace[IndexOp].TypOperace = TYPOPERATOR.NASOBENI;
                    }
                }
            }

            /// <summary>
            /// Runs the whole pipeline for one equation, returns ListChyb and fills MatOperace with
            /// the steps. Order matters: folding and VytvorMatOperace read the operand lists,
            /// VytvorMatOperace empties them while building the steps, and OdstranDuplicity
            /// rewrites the finished steps. The result of ZlozRovnici is kept in
            /// OptimalizovanaRovnice.
            /// </summary>
            internal TreeErrorList ProvedVyjadreniVyrazu(string Rovnice, List<PARAM.MATOPERACE> MatOperace)
            {
                // Resets both the object state and the output list, so nothing from a previous run
                // mixes into this one.
                this.Clear();
                MatOperace.Clear();

                // An empty equation returns without running any stage.
                if (Rovnice == "")
                {
                    return this.ListChyb;
                }

                try
                {
                    this.DekodujRovnici(Rovnice);
                    this.OptimalizujCiselneVypocty();
                    this.VytvorMatOperace(MatOperace);
                    this.OdstranDuplicity(MatOperace);
                    this.OptimalizovanaRovnice = this.ZlozRovnici();
                }
                catch
                {
                    // An exception from any stage does not reach the caller; it becomes a
                    // ROVNICE_CHYBNY_ZNAK message that quotes the equation in square brackets.
                    this.ListChyb.Add(ResourceString.CommError(TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_ZNAK) + " [" + Rovnice + "]", null);
                }

                return this.ListChyb;
            }
        }

        [Serializable]
        public partial class MATOPERACE
        {
            /// <summary>
            /// Left operand kind, value type and index; for a VYSLEDEK operand, Index names the
            /// slot it reads.
            /// </summary>
            public TYPOPERAND TypOperandu1;
            /// <summary>
            /// Left operand data; for a constant, Hodnota or HodnotaFloat holds the value once
            /// VytvorMatOperace has finished.
            /// </summary>
            public ADRESATYPCISLO Operand1;
            public TYPOPERAND TypOperandu2;
            public ADRESATYPCISLO Operand2;
            /// <summary>
            /// The operator, NIC until it is set.
            /// </summary>
            public TYPOPERATOR TypOperace;
            /// <summary>
            /// Result kind, value type and the slot index, 0 to 3, that this step writes.
            /// </summary>
            public TYPOPERAND TypVysledku;

            /// <summary>
            /// Owner link set by RebuildParent and kept out of XML serialization.
            /// </summary>
            [XmlIgnore]
            private TreeStructure OwnerTreeStructure;

            /// <summary>
            /// Starts every member as a fresh instance, so a new step has no null operands and its
            /// operator is NIC.
            /// </summary>
            public MATOPERACE()
            {
                this.TypOperandu1 = new TYPOPERAND();
                this.Operand1 = new ADRESATYPCISLO();
                this.TypOperandu2 = new TYPOPERAND();
                this.Operand2 = new ADRESATYPCISLO();
                this.TypOperace = TYPOPERATOR.NIC;
                this.TypVysledku = new TYPOPERAND();
            }

            /// <summary>
            /// Sets defaults first through this(), then lets Deserialize overwrite them from the
            /// stream.
            /// </summary>
            public MATOPERACE(MemoryStream memStream) : this()
            {
                Deserialize(memStream);
            }

            /// <summary>
            /// One-line debug text in the form left operand, &lt;operator&gt;, right operand, -&gt;
            /// result. The designation of TypCisloObjekt comes first for the left operand but third
            /// for the right one, and it prints as empty text when TypCisloObjekt is null.
            /// </summary>
            public override string ToString()
            {
                return "(" + this.TypOperandu1.Oper + ", " + this.TypOperandu1.Val + ", " + TypOperandu1.Index + ", [" +
                    this.Operand1.TypCisloObjekt?.Oznaceni + ", " + this.Operand1.Typ + ", " + this.Operand1.Cislo + ", " + this.Operand1.Hodnota + "]) <" + this.TypOperace + "> (" + this.TypOperandu2.Oper + ", " + TypOperandu2.Val + ", " + TypOperandu2.Index + ", [" +
                    this.Operand2.Typ + ", " + this.Operand2.Cislo + ", " + this.Operand2.TypCisloObjekt?.Oznaceni + ", " + this.Operand2.Hodnota + "]) -> (" +
                    this.TypVysledku.Oper + ", " + this.TypVysledku.Val + ", " + TypVysledku.Index + ")";
            }

            /// <summary>
            /// Takes the owner from parent, or null when parent is null, and passes parent on to
            /// both operands.
            /// </summary>
            public void RebuildParent(OBJEKTDATA parent)
            {
                this.OwnerTreeStructure = parent?.OwnerTreeStructure;
                this.Operand1.RebuildParent(parent);
                this.Operand2.RebuildParent(parent);
            }

            /// <summary>
            /// Same as the overload above, but with the owner given directly.
            /// </summary>
            public void RebuildParent(TreeStructure treeStructure)
            {
                this.OwnerTreeStructure = treeStructure;
                this.Operand1.RebuildParent(this.OwnerTreeStructure);
                this.Operand2.RebuildParent(this.OwnerTreeStructure);
            }
        }
    }
}
