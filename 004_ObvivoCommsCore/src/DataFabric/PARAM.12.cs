/*
 * Renders an arithmetic expression held in parallel lists as translated text, folds pairs of
 * constant operands into one, and hands out free slots from a flag array. Operand and TypOperandu
 * hold one entry per operand, and Priorita and Operator hold one entry per operator, with operator
 * k written after operand k. Constant values live in ZasobnikCisel at the index given by an
 * operand's Hodnota. OptimalizujCiselneVypocty repeatedly picks a foldable pair, lets Zpocti
 * compute it into the left operand's slot, then removes the right operand and its operator from
 * all four lists. ZlozRovnici reads the same lists, so text built after folding shows the folded
 * constants rather than the original ones.
 */
using KeyManager;
using System;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public partial class MathRozklad
		{
			/// <summary>
			/// Walks the operators in order and for each appends opening brackets, operand i,
			/// closing brackets and then operator i. A last operand, present when there is one more
			/// operand than operators, is appended after the loop. Bracket depth comes from
			/// Priorita[i].Brackets compared with the previous depth pprior: a rise opens the
			/// difference before the operand, and a fall closes it after. For example, depths 0, 1,
			/// 0 over operands A, B, C, D give A op (B op C) op D. Every word is fetched through
			/// TranslationProvider, so the text depends on the current translation.
			/// </summary>
			internal string ZlozRovnici()
			{
				ADRESATYPCISLO currentOperand;
				TYPOPERAND tmp_tn;
				string poperace = string.Empty;
				var pprior = (byte)0;
				for (var i = 0; i < Priorita.Count; i++)
				{
					// Math.Max keeps the count from going negative when the depth falls, since the
					// string constructor throws on a negative count.
					poperace += new string('(', Math.Max(0, Priorita[i].Brackets - pprior));
					tmp_tn = TypOperandu[i];
					switch (tmp_tn.Oper)
					{
						case Enums.TYPOPER.HODNOTA:
							// For a constant, Hodnota is not the value itself but an index into
							// ZasobnikCisel, where the value is read.
							var hodnota = ZasobnikCisel[(int)(currentOperand = Operand[i]).Hodnota];
							// The value is compared exactly against six fixed numbers, each shown
							// as its own translated word; any other value is formatted into the
							// operand_konstanta template.
							if (hodnota == 31536000d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_rok");
							else if (hodnota == 604800d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_tyden");
							else if (hodnota == 86400d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_den");
							else if (hodnota == 3600d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_hodina");
							else if (hodnota == 60d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_minuta");
							else if (hodnota == 1d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_sekunda");
							else
								poperace += string.Format(TranslationProvider.TranslationDataAccessLayer("operand_konstanta"), ZasobnikCisel[(int)(currentOperand = Operand[i]).Hodnota]);
							break;
						case Enums.TYPOPER.SYSTEMPARAM:
							// Indexes 0 and 1 have their own labels; every other system parameter
							// shares one generic label.
							switch ((tmp_tn = TypOperandu[i]).Index)
							{
								case 0:
									poperace += TranslationProvider.TranslationDataAccessLayer("operand_aktcas");
									break;
								case 1:
									poperace += TranslationProvider.TranslationDataAccessLayer("operand_aktdatum");
									break;
								default:
									poperace += TranslationProvider.TranslationDataAccessLayer("operand_systemparam");
									break;
							}
							break;
						case Enums.TYPOPER.DELTAPOINTER:
							poperace += TranslationProvider.TranslationDataAccessLayer("operand_delta");
							// Pointer operands are shown as the label that DefaultOznaceni holds
							// for the operand's Typ in character set SadaZnaku, followed by Cislo
							// + 1, so Cislo 0 prints as 1.
							poperace += Constants.DefaultOznaceni[(currentOperand = Operand[i]).Typ].Item1[SadaZnaku] + ((currentOperand = Operand[i]).Cislo + 1);
							break;
						case Enums.TYPOPER.DELTAIMPPOINTER:
							poperace += TranslationProvider.TranslationDataAccessLayer("operand_deltaimp");
							poperace += Constants.DefaultOznaceni[(currentOperand = Operand[i]).Typ].Item1[SadaZnaku] + ((currentOperand = Operand[i]).Cislo + 1);
							break;
						case Enums.TYPOPER.IMPPOINTER:
							poperace += TranslationProvider.TranslationDataAccessLayer("operand_imp");
							poperace += Constants.DefaultOznaceni[(currentOperand = Operand[i]).Typ].Item1[SadaZnaku] + ((currentOperand = Operand[i]).Cislo + 1);
							break;
						case Enums.TYPOPER.POINTER:
							poperace += Constants.DefaultOznaceni[(currentOperand = Operand[i]).Typ].Item1[SadaZnaku] + ((currentOperand = Operand[i]).Cislo + 1);
							break;
					}
					// Closing brackets come after the operand but before its operator, so a group
					// ends right after the last operand at the deeper level; pprior then carries
					// this depth into the next round.
					poperace += new string(')', Math.Max(0, pprior - Priorita[i].Brackets));
					pprior = Priorita[i].Brackets;
					switch (Operator[i])
					{
						case Enums.TYPOPERATOR.PLUS:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_plus");
							break;
						case Enums.TYPOPERATOR.MINUS:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_minus");
							break;
						case Enums.TYPOPERATOR.NASOBENI:
							// Multiplication is written only when the priority is SOUCIN; under
							// any other priority nothing is written, so the two operands appear
							// side by side.
							poperace += Priorita[i].Prior == Enums.TYPPRIORITA.SOUCIN ? TranslationProvider.TranslationDataAccessLayer("operator_nasobeni") : string.Empty;
							break;
						case Enums.TYPOPERATOR.DELENI:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_deleni");
							break;
						case Enums.TYPOPERATOR.MODULO:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_modulo");
							break;
						case Enums.TYPOPERATOR.VETSI:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_vetsi");
							break;
						case Enums.TYPOPERATOR.MENSI:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_mensi");
							break;
						case Enums.TYPOPERATOR.VETSIROVNO:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_vetsi_rovno");
							break;
						case Enums.TYPOPERATOR.MENSIROVNO:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_mensi_rovno");
							break;
						case Enums.TYPOPERATOR.ROVNO:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_rovno");
							break;
						case Enums.TYPOPERATOR.NEROVNO:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_ne_rovno");
							break;
						case Enums.TYPOPERATOR.LOGNEGACE:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_log_negace");
							break;
						case Enums.TYPOPERATOR.LOGAND:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_log_and");
							break;
						case Enums.TYPOPERATOR.LOGOR:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_log_or");
							break;
						case Enums.TYPOPERATOR.BITAND:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_bit_and");
							break;
						case Enums.TYPOPERATOR.BITOR:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_bit_or");
							break;
						case Enums.TYPOPERATOR.BITXOR:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_bit_xor");
							break;
						case Enums.TYPOPERATOR.BOTNEGACE:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_bot_negace");
							break;
						case Enums.TYPOPERATOR.SHIFTRIGHT:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_shift_right");
							break;
						case Enums.TYPOPERATOR.SHIFTLEFT:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_shift_left");
							break;
						case Enums.TYPOPERATOR.FLOATTOLONG:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_double_long");
							break;
						case Enums.TYPOPERATOR.LONGTOFLOAT:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_long_double");
							break;
						case Enums.TYPOPERATOR.TODOUBLE:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_to_double");
							break;
						case Enums.TYPOPERATOR.MATHLOG10:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_log10");
							break;
						case Enums.TYPOPERATOR.MATHLN:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_ln");
							break;
						case Enums.TYPOPERATOR.MATHPOW:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_pow");
							break;
						case Enums.TYPOPERATOR.DEWPOINT:
							poperace += TranslationProvider.TranslationDataAccessLayer("operator_dewpoint");
							break;
					}
				}
				// Renders the operand that follows the last operator, using the same rules as in
				// the loop.
				if (Operand.Count > Priorita.Count)
				{
					var x = Priorita.Count;
					switch ((tmp_tn = TypOperandu[x]).Oper)
					{
						case Enums.TYPOPER.HODNOTA:
							var hodnota = ZasobnikCisel[(int)(currentOperand = Operand[x]).Hodnota];
							if (hodnota == 31536000d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_rok");
							else if (hodnota == 604800d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_tyden");
							else if (hodnota == 86400d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_den");
							else if (hodnota == 3600d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_hodina");
							else if (hodnota == 60d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_minuta");
							else if (hodnota == 1d)
								poperace += TranslationProvider.TranslationDataAccessLayer("operand_sekunda");
							else
								poperace += string.Format(TranslationProvider.TranslationDataAccessLayer("operand_konstanta"), ZasobnikCisel[(int)(currentOperand = Operand[x]).Hodnota]);
							break;
						case Enums.TYPOPER.SYSTEMPARAM:
							switch ((tmp_tn = TypOperandu[x]).Index)
							{
								case 0:
									poperace += TranslationProvider.TranslationDataAccessLayer("operand_aktcas");
									break;
								case 1:
									poperace += TranslationProvider.TranslationDataAccessLayer("operand_aktdatum");
									break;
								default:
									poperace += TranslationProvider.TranslationDataAccessLayer("operand_systemparam");
									break;
							}
							break;
						case Enums.TYPOPER.DELTAPOINTER:
							poperace += TranslationProvider.TranslationDataAccessLayer("operand_delta");
							poperace += Constants.DefaultOznaceni[(currentOperand = Operand[x]).Typ].Item1[SadaZnaku] + ((currentOperand = Operand[x]).Cislo + 1);
							break;
						case Enums.TYPOPER.DELTAIMPPOINTER:
							poperace += TranslationProvider.TranslationDataAccessLayer("operand_deltaimp");
							poperace += Constants.DefaultOznaceni[(currentOperand = Operand[x]).Typ].Item1[SadaZnaku] + ((currentOperand = Operand[x]).Cislo + 1);
							break;
						case Enums.TYPOPER.IMPPOINTER:
							poperace += TranslationProvider.TranslationDataAccessLayer("operand_imp");
							poperace += Constants.DefaultOznaceni[(currentOperand = Operand[x]).Typ].Item1[SadaZnaku] + ((currentOperand = Operand[x]).Cislo + 1);
							break;
						case Enums.TYPOPER.POINTER:
							poperace += Constants.DefaultOznaceni[(currentOperand = Operand[x]).Typ].Item1[SadaZnaku] + ((currentOperand = Operand[x]).Cislo + 1);
							break;
					}
				}
				// Closes every group still open at the final depth, so the counts of opening and
				// closing brackets match.
				poperace += new string(')', pprior);
				return poperace;
			}

			/// <summary>
			/// Folds operand Operand2 into operand Operand1 with operator Operace; both are indexes
			/// into Operand and TypOperandu, and each Hodnota gives the ZasobnikCisel slot that
			/// holds the value. The result goes to Operand1's slot, Operand2's slot is set to 0,
			/// and Operand1's type is updated. Removing Operand2 from the lists is left to the
			/// caller.
			/// </summary>
			internal void Zpocti(int Operand1, Enums.TYPOPERATOR Operace, int Operand2)
			{
				double rslt = 0;
				var left = ZasobnikCisel[(int)Operand[Operand1].Hodnota];
				var right = ZasobnikCisel[(int)Operand[Operand2].Hodnota];
				switch (Operace)
				{
					case Enums.TYPOPERATOR.PLUS:
						rslt = left + right;
						break;
					case Enums.TYPOPERATOR.MINUS:
						rslt = left - right;
						break;
					case Enums.TYPOPERATOR.NASOBENI:
						rslt = left * right;
						break;
					case Enums.TYPOPERATOR.DELENI:
						if (Math.Abs(right) < double.Epsilon) // nesmí se dělit nulou
						{
							right = double.MinValue;
						}
						var typOperand1 = TypOperandu[Operand1];
						// The left operand's type decides integer division, unless the divisor
						// truncates to zero. For example, 7 / 2 gives 3 when it is LONG and 3.5 otherwise.
						var LongOperace = typOperand1.Val == Enums.TYPVAL.LONG && (Int64)right != 0;
						if (LongOperace)
						{
							rslt = (Int64)left / (Int64)right;
						}
						else
						{
							rslt = left / right;
						}
						break;
					case Enums.TYPOPERATOR.MODULO:
						// Modulo always truncates both sides to Int64 first, so 7.9 % 2.5 is
						// computed as 7 % 2 = 1. A right side that truncates to 0 is replaced
						// by double.MinValue, as in division, so 7 % 0 gives 7.
						if ((Int64)right == 0)
						{
							right = double.MinValue;
						}
						rslt = (Int64)left % (Int64)right;
						break;
					case Enums.TYPOPERATOR.VETSI:
						// Comparisons give 1 for true and 0 for false.
						rslt = left > right ?  1 : 0  ;
						break;
					case Enums.TYPOPERATOR.MENSI:
						rslt = left < right ?  1 : 0  ;
						break;
					case Enums.TYPOPERATOR.VETSIROVNO:
						rslt = left >= right ?  1 : 0  ;
						break;
					case Enums.TYPOPERATOR.MENSIROVNO:
						rslt = left <= right ?  1 : 0  ;
						break;
					case Enums.TYPOPERATOR.ROVNO:
						rslt = left == right ?  1 : 0  ;
						break;
					case Enums.TYPOPERATOR.NEROVNO:
						rslt = left != right ?  1 : 0  ;
						break;
					case Enums.TYPOPERATOR.LOGNEGACE:
						// Logical and bitwise negation read only the right value; the left value
						// is ignored, but its slot still receives the result.
						rslt = (Int64)right > 0 ? 0 : 1;
						break;
					case Enums.TYPOPERATOR.LOGAND:
						// The logical operators count only values above zero as true, so -1 is
						// treated as false.
						rslt = left > 0 && right > 0 ?  1 : 0  ;
						break;
					case Enums.TYPOPERATOR.LOGOR:
						rslt = left > 0 || right > 0 ?  1 : 0  ;
						break;
					case Enums.TYPOPERATOR.BITAND:
						rslt = (Int64)left & (Int64)right;
						break;
					case Enums.TYPOPERATOR.BITOR:
						rslt = (Int64)left | (Int64)right;
						break;
					case Enums.TYPOPERATOR.BITXOR:
						rslt = (Int64)left ^ (Int64)right;
						break;
					case Enums.TYPOPERATOR.BOTNEGACE:
						rslt = ~(Int64)right;
						break;
					case Enums.TYPOPERATOR.SHIFTRIGHT:
						// The shift count is truncated to a byte, and C# uses only its low six
						// bits for a 64-bit shift, so a count of 65 shifts by 1.
						rslt = (Int64)left >> (byte)right;
						break;
					case Enums.TYPOPERATOR.SHIFTLEFT:
						rslt = (Int64)left << (byte)right;
						break;
					case Enums.TYPOPERATOR.FLOATTOLONG:
						rslt = (long)left;
						break;
					case Enums.TYPOPERATOR.LONGTOFLOAT:
						rslt = left;
						break;
					case Enums.TYPOPERATOR.TODOUBLE:
						rslt = left;
						break;
					case Enums.TYPOPERATOR.MATHLOG10:
						// The logarithms also read only the right value; Math.Log10 and Math.Log
						// give NaN for a negative argument and negative infinity for zero.
						rslt = Math.Log10(right);
						break;
					case Enums.TYPOPERATOR.MATHLN:
						rslt = Math.Log(right);
						break;
					case Enums.TYPOPERATOR.MATHPOW:
						break;
				}
				ZasobnikCisel[(int)Operand[Operand1].Hodnota] = rslt;
				// The right value's slot is cleared to 0; its operand is removed by the caller
				// right after this call.
				ZasobnikCisel[(int)Operand[Operand2].Hodnota] = 0;
				// The result type is set to BIT for a comparison, then to FLOAT when either operand
				// is FLOAT, else to LONG when either is LONG. So a comparison folded with a LONG
				// operand ends up LONG, not BIT, and a FLOAT folded with a LONG stays FLOAT.
				if (Priorita[Operand1].Prior == Enums.TYPPRIORITA.MENSI ||
				   Priorita[Operand1].Prior == Enums.TYPPRIORITA.ROVNO)
				{
					TypOperandu[Operand1] = new TYPOPERAND() { Oper = Enums.TYPOPER.HODNOTA, Val = Enums.TYPVAL.BIT, Index = TypOperandu[Operand1].Index };
				}
				if (TypOperandu[Operand1].Val == Enums.TYPVAL.FLOAT ||
				   TypOperandu[Operand2].Val == Enums.TYPVAL.FLOAT)
				{
					TypOperandu[Operand1] = new TYPOPERAND() { Oper = Enums.TYPOPER.HODNOTA, Val = Enums.TYPVAL.FLOAT, Index = TypOperandu[Operand1].Index };
				}
				else if (TypOperandu[Operand1].Val == Enums.TYPVAL.LONG ||
				   TypOperandu[Operand2].Val == Enums.TYPVAL.LONG)
				{
					TypOperandu[Operand1] = new TYPOPERAND() { Oper = Enums.TYPOPER.HODNOTA, Val = Enums.TYPVAL.LONG, Index = TypOperandu[Operand1].Index };
				}
			}

			/// <summary>
			/// Repeatedly folds two constant operands into one, scanning from the right end. A
			/// constant operand i qualifies as the right side when it is last, or when operator i -
			/// 1 compares &gt;= operator i. A left partner is then searched leftwards, stopping
			/// where the bracket depth rises above that of operator i - 1. The partner must be
			/// constant, its following operator must equal operator i - 1, and the operator before
			/// it must compare &lt;= operator i - 1. Since j &gt;= 2 is required, the first operand
			/// is never a partner.
			/// </summary>
			internal void OptimalizujCiselneVypocty()
			{
				// Each pass folds at most once and then restarts, because every removal shifts the
				// later indexes. Reaching exactly two operators stops the loop, even when another
				// fold would still be possible.
				while (Priorita.Count != 2)
				{
					var smazano = false;
					// i runs over operand indexes from the last one down to 1, and operator i - 1
					// sits directly before operand i.
					for (var i = Priorita.Count; i > 0; i--)
					{
						if (TypOperandu[i].Oper == Enums.TYPOPER.HODNOTA && (i == Priorita.Count || Priorita[i - 1] >= Priorita[i]))
						{
							for (var j = i; j > 0; j--)
							{
								// A partner inside a deeper bracket than operator i - 1 would
								// cross a group boundary, so the search stops there.
								if (Priorita[i - 1].Brackets < Priorita[j - 1].Brackets) break;
								// Example: operands a, 2, x, 3 joined by equal + entries at one
								// depth. For i = 3, j = 3 finds x and is skipped, then j = 2 finds
								// 2, so Zpocti(1, +, 3) stores 5 and the lists become a, 5, x with
								// two + operators.
								if (TypOperandu[j - 1].Oper == Enums.TYPOPER.HODNOTA && Priorita[i - 1] == Priorita[j - 1] && (j >= 2 && Priorita[i - 1] >= Priorita[j - 2]))
								{
									Zpocti(j - 1, Operator[i - 1], i);
									// Removes the folded right operand and the operator before
									// it. Operand and type lists are indexed one past
									// Priorita and Operator, hence i against i - 1.
									Operand.RemoveAt(i);
									TypOperandu.RemoveAt(i);
									Priorita.RemoveAt(i - 1);
									Operator.RemoveAt(i - 1);
									smazano = true;
									break;
								}
							}
							// Leaves the outer scan after a fold, so the while loop restarts on
							// the shortened lists.
							if (smazano) break;
						}
					}
					// A pass without any fold ends the loop, which also covers lists that can
					// never shrink to two operators.
					if (!smazano) break;
				}
			}

			/// <summary>
			/// Returns the index of the first false entry in Sloty and sets that entry to true, so
			/// the caller's array is changed in place.
			/// </summary>
			internal byte VolnySlot(bool[] Sloty)
			{
				for (byte i = 0; i < Sloty.Length; i++)
				{
					if(!Sloty[i])
					{
						Sloty[i] = true;
						return i;
					}
				}
				// When every entry is already true, nothing is marked and the index one past the
				// end is returned, which signals that no slot is free.
				return (byte)Sloty.Length;
			}
		}
	}
}
