/*
 * Resets a device's system constants to defaults. It stores the chosen variant, applies fixed
 * values for the mark set, language set and input board, and clears the feature count and every
 * feature byte. It then picks a branch by Typ and calls SetUmi_Vlastnost once for each feature
 * number listed for that type. The feature bytes are zeroed before the switch, so the result
 * depends only on Typ and the calls in its branch, not on what the object held before. Typ must
 * already hold the wanted device type when ToDefault runs. Types without a branch end with an
 * all-zero feature array.
 */
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class SYSTEMDATAKONST : OBJEKTDATA
        {
            /// <summary>
            /// Callers that pass no argument get variant 0; any byte value is accepted and stored
            /// unchanged.
            /// </summary>
            public void ToDefault(byte varianta = 0)
            {
                // These four assignments do not depend on Typ. Every device type, including those
                // with no calls below, leaves with the given variant, mark set 1, language set
                // 65535 and input board 0; varianta affects nothing else here.
                VariantaPristroje = varianta;
                SadaOznaceni = 1;
                SadaJazyku = 65535;
                inputBoardID = 0;

                // The count is cleared together with the bytes, so for types whose branch makes no
                // SetUmi_Vlastnost calls both the count and the bytes end at zero.
                PocetBituVlastnostiPristroje = 0;
                // Builds a new array of the same length with every byte 0 and replaces the
                // reference. The length stays whatever it was, and any code still holding the old
                // array keeps seeing the old bytes. If VlastnostiPristroje is null, Select throws
                // ArgumentNullException before the switch runs.
                VlastnostiPristroje = VlastnostiPristroje.Select(i => (byte)0).ToArray();
                // The twelve numbers 26, 24, 14, 12, 11, 7, 17, 19, 16, 6, 9 and 10 are passed in
                // every one of the twelve non-empty branches; the other numbers are what make one
                // type's list differ from another's. No list is shared between branches except
                // through stacked case labels, so a change meant for several types has to be
                // repeated in each of their branches.
                switch (Typ)
                {
                    // The longest list, 47 calls. Compared with KONSTMELCOR3 it adds 54, 55, 53
                    // and 2 and lacks 51; it is the only branch that passes 2, 54 or 55.
                    case Enums.TYP.KONSTLITEELCOR3:
                        {
                            SetUmi_Vlastnost(41);
                            SetUmi_Vlastnost(42);
                            SetUmi_Vlastnost(18);
                            SetUmi_Vlastnost(25);
                            SetUmi_Vlastnost(34);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(22);
                            SetUmi_Vlastnost(47);
                            SetUmi_Vlastnost(43);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(54);
                            SetUmi_Vlastnost(55);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(15);
                            SetUmi_Vlastnost(48);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(49);
                            SetUmi_Vlastnost(53);
                            SetUmi_Vlastnost(8);
                            SetUmi_Vlastnost(29);
                            SetUmi_Vlastnost(45);
                            SetUmi_Vlastnost(33);
                            SetUmi_Vlastnost(20);
                            SetUmi_Vlastnost(50);
                            SetUmi_Vlastnost(38);
                            SetUmi_Vlastnost(27);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(32);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(13);
                            SetUmi_Vlastnost(21);
                            SetUmi_Vlastnost(37);
                            SetUmi_Vlastnost(36);
                            SetUmi_Vlastnost(28);
                            SetUmi_Vlastnost(3);
                            SetUmi_Vlastnost(2);
                            SetUmi_Vlastnost(46);
                            SetUmi_Vlastnost(31);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(52);
                            SetUmi_Vlastnost(10);
                            SetUmi_Vlastnost(5);
                            break;
                        }
                    // 40 calls: the KONSTMELCOR3 list without 48, 49, 50, 51 and 52, plus 44,
                    // which no other branch passes.
                    case Enums.TYP.KONSTNANOELCOR3:
                        {
                            SetUmi_Vlastnost(41);
                            SetUmi_Vlastnost(42);
                            SetUmi_Vlastnost(18);
                            SetUmi_Vlastnost(25);
                            SetUmi_Vlastnost(34);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(22);
                            SetUmi_Vlastnost(47);
                            SetUmi_Vlastnost(43);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(15);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(8);
                            SetUmi_Vlastnost(29);
                            SetUmi_Vlastnost(45);
                            SetUmi_Vlastnost(33);
                            SetUmi_Vlastnost(20);
                            SetUmi_Vlastnost(38);
                            SetUmi_Vlastnost(27);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(32);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(13);
                            SetUmi_Vlastnost(21);
                            SetUmi_Vlastnost(37);
                            SetUmi_Vlastnost(36);
                            SetUmi_Vlastnost(28);
                            SetUmi_Vlastnost(44);
                            SetUmi_Vlastnost(3);
                            SetUmi_Vlastnost(46);
                            SetUmi_Vlastnost(31);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(10);
                            SetUmi_Vlastnost(5);
                            break;
                        }
                    // 44 calls; 51 appears only in this branch. The list contains every number of
                    // the KONSTNANOELCOR3 list except 44, so an addition meant for all ELCOR3
                    // types must be made here, in the two branches above and in the shared PICO
                    // branch below.
                    case Enums.TYP.KONSTMELCOR3:
                        {
                            SetUmi_Vlastnost(41);
                            SetUmi_Vlastnost(42);
                            SetUmi_Vlastnost(18);
                            SetUmi_Vlastnost(25);
                            SetUmi_Vlastnost(34);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(22);
                            SetUmi_Vlastnost(47);
                            SetUmi_Vlastnost(43);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(15);
                            SetUmi_Vlastnost(48);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(49);
                            SetUmi_Vlastnost(8);
                            SetUmi_Vlastnost(29);
                            SetUmi_Vlastnost(45);
                            SetUmi_Vlastnost(33);
                            SetUmi_Vlastnost(20);
                            SetUmi_Vlastnost(50);
                            SetUmi_Vlastnost(38);
                            SetUmi_Vlastnost(27);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(32);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(13);
                            SetUmi_Vlastnost(21);
                            SetUmi_Vlastnost(37);
                            SetUmi_Vlastnost(36);
                            SetUmi_Vlastnost(28);
                            SetUmi_Vlastnost(51);
                            SetUmi_Vlastnost(3);
                            SetUmi_Vlastnost(46);
                            SetUmi_Vlastnost(31);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(52);
                            SetUmi_Vlastnost(10);
                            SetUmi_Vlastnost(5);
                            break;
                        }
                    // The stacked labels make both types run the same 39 calls, so any change here
                    // affects both. Unlike the other three ELCOR3 branches it omits 15, 18 and 43
                    // and is the only ELCOR3 list that passes 23.
                    case Enums.TYP.KONSTPICOELCOR3:
                    case Enums.TYP.KONSTULTRAPICOELCOR3:
                        {
                            SetUmi_Vlastnost(41);
                            SetUmi_Vlastnost(42);
                            SetUmi_Vlastnost(25);
                            SetUmi_Vlastnost(23);
                            SetUmi_Vlastnost(34);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(22);
                            SetUmi_Vlastnost(47);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(48);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(49);
                            SetUmi_Vlastnost(53);
                            SetUmi_Vlastnost(8);
                            SetUmi_Vlastnost(29);
                            SetUmi_Vlastnost(45);
                            SetUmi_Vlastnost(33);
                            SetUmi_Vlastnost(50);
                            SetUmi_Vlastnost(38);
                            SetUmi_Vlastnost(27);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(32);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(13);
                            SetUmi_Vlastnost(21);
                            SetUmi_Vlastnost(37);
                            SetUmi_Vlastnost(36);
                            SetUmi_Vlastnost(28);
                            SetUmi_Vlastnost(46);
                            SetUmi_Vlastnost(31);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(10);
                            SetUmi_Vlastnost(5);
                            break;
                        }
                    // 26 calls, and the only branch that passes 40. It shares 25, 22 and 15 with
                    // the ELCOR3 lists but passes none of 41, 42 or 47.
                    case Enums.TYP.KONSTPICODATCOM:
                        {
                            SetUmi_Vlastnost(25);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(22);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(15);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(45);
                            SetUmi_Vlastnost(40);
                            SetUmi_Vlastnost(20);
                            SetUmi_Vlastnost(27);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(32);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(13);
                            SetUmi_Vlastnost(21);
                            SetUmi_Vlastnost(28);
                            SetUmi_Vlastnost(3);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(10);
                            SetUmi_Vlastnost(5);
                            break;
                        }
                    // 23 calls: the KONSTPICODATCOM list without 45, 40, 20 and 3, plus 23.
                    case Enums.TYP.KONSTPICOELCOR:
                        {
                            SetUmi_Vlastnost(25);
                            SetUmi_Vlastnost(23);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(22);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(15);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(27);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(32);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(13);
                            SetUmi_Vlastnost(21);
                            SetUmi_Vlastnost(28);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(10);
                            SetUmi_Vlastnost(5);
                            break;
                        }
                    // 27 calls: the KONSTMAXELCOR2 and KONSTMELCOR2 list without 43 and 45.
                    case Enums.TYP.KONSTNANOELCOR:
                        {
                            SetUmi_Vlastnost(39);
                            SetUmi_Vlastnost(34);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(15);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(8);
                            SetUmi_Vlastnost(29);
                            SetUmi_Vlastnost(33);
                            SetUmi_Vlastnost(27);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(32);
                            SetUmi_Vlastnost(35);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(13);
                            SetUmi_Vlastnost(21);
                            SetUmi_Vlastnost(36);
                            SetUmi_Vlastnost(31);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(10);
                            SetUmi_Vlastnost(5);
                            break;
                        }
                    // Passes the same 29 numbers in the same order as the KONSTMELCOR2 branch, so
                    // both types receive identical calls; editing one list without the other makes
                    // them diverge.
                    case Enums.TYP.KONSTMAXELCOR2:
                        {
                            SetUmi_Vlastnost(39);
                            SetUmi_Vlastnost(34);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(43);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(15);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(8);
                            SetUmi_Vlastnost(29);
                            SetUmi_Vlastnost(45);
                            SetUmi_Vlastnost(33);
                            SetUmi_Vlastnost(27);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(32);
                            SetUmi_Vlastnost(35);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(13);
                            SetUmi_Vlastnost(21);
                            SetUmi_Vlastnost(36);
                            SetUmi_Vlastnost(31);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(10);
                            SetUmi_Vlastnost(5);
                            break;
                        }
                    // 19 calls: the KONSTDATCOMAMR2 numbers plus 39, 34, 45, 33, 35 and 36. Like
                    // KONSTDATCOMAMR2 and KONSTELCOR2 it never passes 5, which each of the other
                    // nine non-empty branches passes as its last call.
                    case Enums.TYP.KONSTDATCOMAMR3:
                        {
                            SetUmi_Vlastnost(39);
                            SetUmi_Vlastnost(34);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(45);
                            SetUmi_Vlastnost(33);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(35);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(36);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(10);
                            break;
                        }
                    // Kept identical to the KONSTMAXELCOR2 list above.
                    case Enums.TYP.KONSTMELCOR2:
                        {
                            SetUmi_Vlastnost(39);
                            SetUmi_Vlastnost(34);
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(43);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(15);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(8);
                            SetUmi_Vlastnost(29);
                            SetUmi_Vlastnost(45);
                            SetUmi_Vlastnost(33);
                            SetUmi_Vlastnost(27);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(32);
                            SetUmi_Vlastnost(35);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(13);
                            SetUmi_Vlastnost(21);
                            SetUmi_Vlastnost(36);
                            SetUmi_Vlastnost(31);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(10);
                            SetUmi_Vlastnost(5);
                            break;
                        }
                    // 13 calls: exactly the twelve numbers shared by all branches plus 30. It
                    // differs from KONSTELCOR2 only in passing 30 where that branch passes 8.
                    case Enums.TYP.KONSTDATCOMAMR2:
                        {
                            SetUmi_Vlastnost(26);
                            SetUmi_Vlastnost(24);
                            SetUmi_Vlastnost(14);
                            SetUmi_Vlastnost(12);
                            SetUmi_Vlastnost(11);
                            SetUmi_Vlastnost(7);
                            SetUmi_Vlastnost(30);
                            SetUmi_Vlastnost(17);
                            SetUmi_Vlastnost(19);
                            SetUmi_Vlastnost(16);
                            SetUmi_Vlastnost(6);
                            SetUmi_Vlastnost(9);
                            SetUmi_Vlastnost(10);
                            break;
                        }
                    // 13 calls: the twelve shared numbers plus 8. Unlike the other cases it has no
                    // braces, but the calls still end at the break, so this does not change
                    // behaviour.
                    case Enums.TYP.KONSTELCOR2:
                        SetUmi_Vlastnost(26);
                        SetUmi_Vlastnost(24);
                        SetUmi_Vlastnost(14);
                        SetUmi_Vlastnost(12);
                        SetUmi_Vlastnost(11);
                        SetUmi_Vlastnost(7);
                        SetUmi_Vlastnost(8);
                        SetUmi_Vlastnost(17);
                        SetUmi_Vlastnost(19);
                        SetUmi_Vlastnost(16);
                        SetUmi_Vlastnost(6);
                        SetUmi_Vlastnost(9);
                        SetUmi_Vlastnost(10);
                        break;
                    // These four types get no SetUmi_Vlastnost calls, so after ToDefault their
                    // feature bytes stay all zero and the count stays 0, as set before the switch.
                    case Enums.TYP.KONSTDATCOMRTU:
                    case Enums.TYP.KONSTDATCOM2:
                    case Enums.TYP.KONSTDATCOMK4:
                    case Enums.TYP.KONSTSIO:
                        {
                            break;
                        }
                    // Any Typ not named above falls here, including byte values with no defined
                    // enum member, and is treated like the four types just above.
                    default:
                        {
                            break;
                        }
                }
            }
        }
    }
}
