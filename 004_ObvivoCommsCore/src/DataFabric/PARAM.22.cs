/*
 * Resets a constant system-data record to its default state for the device type held in Typ.
 * ToDefault stores the requested variant and writes fixed starting values into SadaOznaceni,
 * SadaJazyku, inputBoardID and PocetBituVlastnostiPristroje. It then replaces VlastnostiPristroje
 * with an all-zero array of the same length. Finally it picks one hard-coded list of indices by
 * Typ and passes each index to BitValueSet. Typ is only read here, so it must already hold the
 * intended type before the call; several types share identical lists and some get none.
 */
using System.Linq;
using static Obvivo.Comms.Core.DataFabric.Enums;


namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {

        public partial class SYSTEMDATAKONST : OBJEKTDATA
        {
            /// <summary>
            /// Rebuilds the defaults in a fixed order: scalar fields first, then the cleared array,
            /// then the per-type index list. Called with no argument, the variant becomes 0. Within
            /// this method the old VlastnostiPristroje contributes only its length, so earlier
            /// state affects the result only through Typ and that length.
            /// </summary>
            public void ToDefault(byte varianta = 0)
            {
               

                // The caller's varianta byte is stored unchanged. It plays no part in choosing
                // which indices are set below, since the switch looks only at Typ.
                VariantaPristroje = varianta;

              

                SadaOznaceni = 1;
                // 0xFFFF is the int constant 65535, with all sixteen low bits set. The assignment
                // compiles only if the type of SadaJazyku can hold 65535 implicitly, such as
                // ushort or int but not short.
                SadaJazyku = 0xFFFF;
                inputBoardID = 0;
                // Zeroed before the switch runs, so its value going into the BitValueSet calls is
                // always 0, whatever the object held before.
                PocetBituVlastnostiPristroje = 0;

                // Select maps every element to zero and ToArray builds a new array of the same
                // length, so the old array object is replaced rather than overwritten. Any other
                // holder of the old reference keeps seeing the old bytes. For example, a 7-byte
                // array becomes a fresh 7-byte array of zeros, and an empty one stays empty. A
                // null VlastnostiPristroje makes Select throw ArgumentNullException, so it must be
                // non-null here.
                VlastnostiPristroje = VlastnostiPristroje.Select(u => (byte)0).ToArray();

                // Typ is read but not assigned in this method, so it must be set before ToDefault
                // is called. There is no default branch: a Typ value not listed here gets no
                // BitValueSet call, just like the explicitly empty cases further down. Indices 6,
                // 7, 9, 10, 11, 12, 14, 16, 17, 19, 24 and 26 appear in every non-empty list.
                switch (Typ)
                {
                    // 29 indices. KONSTMAXELCOR2 below passes exactly the same indices in the same
                    // order, so the two types keep identical defaults only while both lists are
                    // edited together.
                    case TYP.KONSTMELCOR2:
                        BitValueSet(39);
                        BitValueSet(34);
                        BitValueSet(26);
                        BitValueSet(43);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(15);
                        BitValueSet(30);
                        BitValueSet(8);
                        BitValueSet(29);
                        BitValueSet(45);
                        BitValueSet(33);
                        BitValueSet(27);
                        BitValueSet(17);
                        BitValueSet(32);
                        BitValueSet(35);
                        BitValueSet(19);
                        BitValueSet(13);
                        BitValueSet(21);
                        BitValueSet(36);
                        BitValueSet(31);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        BitValueSet(5);
                        break;
                    // Identical to the KONSTMELCOR2 list, index for index and in the same order.
                    case TYP.KONSTMAXELCOR2:
                        BitValueSet(39);
                        BitValueSet(34);
                        BitValueSet(26);
                        BitValueSet(43);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(15);
                        BitValueSet(30);
                        BitValueSet(8);
                        BitValueSet(29);
                        BitValueSet(45);
                        BitValueSet(33);
                        BitValueSet(27);
                        BitValueSet(17);
                        BitValueSet(32);
                        BitValueSet(35);
                        BitValueSet(19);
                        BitValueSet(13);
                        BitValueSet(21);
                        BitValueSet(36);
                        BitValueSet(31);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        BitValueSet(5);
                        break;
                    // 27 indices: the KONSTMELCOR2 list with 43 and 45 left out, with the order
                    // otherwise unchanged.
                    case TYP.KONSTNANOELCOR:
                        BitValueSet(39);
                        BitValueSet(34);
                        BitValueSet(26);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(15);
                        BitValueSet(30);
                        BitValueSet(8);
                        BitValueSet(29);
                        BitValueSet(33);
                        BitValueSet(27);
                        BitValueSet(17);
                        BitValueSet(32);
                        BitValueSet(35);
                        BitValueSet(19);
                        BitValueSet(13);
                        BitValueSet(21);
                        BitValueSet(36);
                        BitValueSet(31);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        BitValueSet(5);
                        break;
                    // 23 indices. Compared with the KONSTMELCOR2 list it adds 22, 23, 25 and 28
                    // and lacks 8, 29, 31, 33, 34, 35, 36, 39, 43 and 45, so 29 minus 10 plus 4
                    // gives 23.
                    case TYP.KONSTPICOELCOR:
                        BitValueSet(25);
                        BitValueSet(23);
                        BitValueSet(26);
                        BitValueSet(22);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(15);
                        BitValueSet(30);
                        BitValueSet(27);
                        BitValueSet(17);
                        BitValueSet(32);
                        BitValueSet(19);
                        BitValueSet(13);
                        BitValueSet(21);
                        BitValueSet(28);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        BitValueSet(5);
                        break;

                    // 47 indices, the longest list in the switch and the only one reaching the
                    // highest index, 55. Compared with KONSTMELCOR3 it adds 2, 53, 54 and 55 and
                    // drops 51, so 44 minus 1 plus 4 gives 47.
                    case TYP.KONSTLITEELCOR3:
                        BitValueSet(41);
                        BitValueSet(42);
                        BitValueSet(18);
                        BitValueSet(25);
                        BitValueSet(34);
                        BitValueSet(26);
                        BitValueSet(22);
                        BitValueSet(47);
                        BitValueSet(43);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(54);
                        BitValueSet(55);
                        BitValueSet(7);
                        BitValueSet(15);
                        BitValueSet(48);
                        BitValueSet(30);
                        BitValueSet(49);
                        BitValueSet(53);
                        BitValueSet(8);
                        BitValueSet(29);
                        BitValueSet(45);
                        BitValueSet(33);
                        BitValueSet(20);
                        BitValueSet(50);
                        BitValueSet(38);
                        BitValueSet(27);
                        BitValueSet(17);
                        BitValueSet(32);
                        BitValueSet(19);
                        BitValueSet(13);
                        BitValueSet(21);
                        BitValueSet(37);
                        BitValueSet(36);
                        BitValueSet(28);
                        BitValueSet(3);
                        BitValueSet(2);
                        BitValueSet(46);
                        BitValueSet(31);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(52);
                        BitValueSet(10);
                        BitValueSet(5);
                        break;
                    // 40 indices: the KONSTMELCOR3 list without 48, 49, 50, 51 and 52, plus 44,
                    // which no other list here contains. That gives 44 minus 5 plus 1.
                    case TYP.KONSTNANOELCOR3:
                        BitValueSet(41);
                        BitValueSet(42);
                        BitValueSet(18);
                        BitValueSet(25);
                        BitValueSet(34);
                        BitValueSet(26);
                        BitValueSet(22);
                        BitValueSet(47);
                        BitValueSet(43);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(15);
                        BitValueSet(30);
                        BitValueSet(8);
                        BitValueSet(29);
                        BitValueSet(45);
                        BitValueSet(33);
                        BitValueSet(20);
                        BitValueSet(38);
                        BitValueSet(27);
                        BitValueSet(17);
                        BitValueSet(32);
                        BitValueSet(19);
                        BitValueSet(13);
                        BitValueSet(21);
                        BitValueSet(37);
                        BitValueSet(36);
                        BitValueSet(28);
                        BitValueSet(44);
                        BitValueSet(3);
                        BitValueSet(46);
                        BitValueSet(31);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        BitValueSet(5);
                        break;
                    // 44 indices. 51 appears in this list and nowhere else in the switch, and 52
                    // is shared only with KONSTLITEELCOR3.
                    case TYP.KONSTMELCOR3:
                        BitValueSet(41);
                        BitValueSet(42);
                        BitValueSet(18);
                        BitValueSet(25);
                        BitValueSet(34);
                        BitValueSet(26);
                        BitValueSet(22);
                        BitValueSet(47);
                        BitValueSet(43);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(15);
                        BitValueSet(48);
                        BitValueSet(30);
                        BitValueSet(49);
                        BitValueSet(8);
                        BitValueSet(29);
                        BitValueSet(45);
                        BitValueSet(33);
                        BitValueSet(20);
                        BitValueSet(50);
                        BitValueSet(38);
                        BitValueSet(27);
                        BitValueSet(17);
                        BitValueSet(32);
                        BitValueSet(19);
                        BitValueSet(13);
                        BitValueSet(21);
                        BitValueSet(37);
                        BitValueSet(36);
                        BitValueSet(28);
                        BitValueSet(51);
                        BitValueSet(3);
                        BitValueSet(46);
                        BitValueSet(31);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(52);
                        BitValueSet(10);
                        BitValueSet(5);
                        break;
                    // Both case labels share one body, so the two types always receive the same 39
                    // indices. Giving them different defaults means duplicating the list under
                    // separate labels.
                    case TYP.KONSTPICOELCOR3:
                    case TYP.KONSTULTRAPICOELCOR3:

                        BitValueSet(41);
                        BitValueSet(42);
                        BitValueSet(25);
                        BitValueSet(23);
                        BitValueSet(34);
                        BitValueSet(26);
                        BitValueSet(22);
                        BitValueSet(47);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(48);
                        BitValueSet(30);
                        BitValueSet(49);
                        BitValueSet(53);
                        BitValueSet(8);
                        BitValueSet(29);
                        BitValueSet(45);
                        BitValueSet(33);
                        BitValueSet(50);
                        BitValueSet(38);
                        BitValueSet(27);
                        BitValueSet(17);
                        BitValueSet(32);
                        BitValueSet(19);
                        BitValueSet(13);
                        BitValueSet(21);
                        BitValueSet(37);
                        BitValueSet(36);
                        BitValueSet(28);
                        BitValueSet(46);
                        BitValueSet(31);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        BitValueSet(5);
                        break;

                    // For this type and KONSTDATCOM2, the switch adds nothing, so the method ends
                    // with the all-zero array and the scalar values set above.
                    case TYP.KONSTDATCOMRTU:
                        break;
                    case TYP.KONSTDATCOM2:
                        break;
                    // 26 indices. 40 appears only in this list, and it is the only DATCOM list
                    // that includes 5.
                    case TYP.KONSTPICODATCOM:
                        BitValueSet(25);
                        BitValueSet(26);
                        BitValueSet(22);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(15);
                        BitValueSet(30);
                        BitValueSet(45);
                        BitValueSet(40);
                        BitValueSet(20);
                        BitValueSet(27);
                        BitValueSet(17);
                        BitValueSet(32);
                        BitValueSet(19);
                        BitValueSet(13);
                        BitValueSet(21);
                        BitValueSet(28);
                        BitValueSet(3);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        BitValueSet(5);
                        break;
                    // 19 indices. Unlike most lists it has no 5, a trait shared only with
                    // KONSTDATCOMAMR2 and KONSTELCOR2.
                    case TYP.KONSTDATCOMAMR3:
                        BitValueSet(39);
                        BitValueSet(34);
                        BitValueSet(26);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(30);
                        BitValueSet(45);
                        BitValueSet(33);
                        BitValueSet(17);
                        BitValueSet(35);
                        BitValueSet(19);
                        BitValueSet(36);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        break;
                    // 13 indices, in the same order as the KONSTELCOR2 list, except that 30 stands
                    // where that list has 8.
                    case TYP.KONSTDATCOMAMR2:
                        BitValueSet(26);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(30);
                        BitValueSet(17);
                        BitValueSet(19);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        break;
                    // The smallest list together with KONSTDATCOMAMR2: the 12 indices common to
                    // every non-empty list, plus 8.
                    case TYP.KONSTELCOR2:
                        BitValueSet(26);
                        BitValueSet(24);
                        BitValueSet(14);
                        BitValueSet(12);
                        BitValueSet(11);
                        BitValueSet(7);
                        BitValueSet(8);
                        BitValueSet(17);
                        BitValueSet(19);
                        BitValueSet(16);
                        BitValueSet(6);
                        BitValueSet(9);
                        BitValueSet(10);
                        break;
                    // Like the two empty cases above, this type and KONSTSIO get only the cleared
                    // array and the scalar defaults, with no BitValueSet call.
                    case TYP.KONSTDATCOMK4:
                        break;
                    case TYP.KONSTSIO:
                        break;

                }
            }
        

        }
    }
}
