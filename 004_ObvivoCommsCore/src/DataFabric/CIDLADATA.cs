/*
 * Looks up a type code in a fixed table of ranges and copies the matching row into the object's
 * public fields. The constructor calls Find, which calls Clear first and then scans the CIDLA
 * array of nested CIDLO rows, so each row whose Typ equals the requested byte overwrites the
 * fields. Find can be called again on the same object to load another type. ToString renders the
 * current fields as one line of text.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public class CIDLADATA
    {
        /// <summary>
        /// Holds the matched row's code. After a miss it is 0, which is also the code of the
        /// table's first row, so Typ alone does not tell a miss from type 0.
        /// </summary>
        public int Typ;
        /// <summary>
        /// These four bounds are copied unchanged from the matched row, and all are 0 after a miss.
        /// </summary>
        public double PracovniRozsahOd;
        public double PracovniRozsahDo;
        public double MerenyRozsahOd;
        public double MerenyRozsahDo;
        /// <summary>
        /// Clear sets this to true, so a miss leaves it true. The row for type 0 has it false, and
        /// that difference is one way to tell that row from a miss.
        /// </summary>
        public bool Absolutni;

        /// <summary>
        /// Each row passes its values in the order Typ, PracovniRozsahOd, PracovniRozsahDo,
        /// MerenyRozsahOd, MerenyRozsahDo, Absolutni. For example, the row for 60 gives -0.5, 12.5,
        /// 0, 10 and false. As an instance field with an initializer, the array is built anew for
        /// every CIDLADATA object. Each code appears once and all lie within 0 to 255, so every row
        /// can be reached through Find's byte argument.
        /// </summary>
        readonly CIDLO[] 
            CIDLA = {  new CIDLO(0, -45, 85, -40, 80, false), 
                       new CIDLO(1, 78, 130, 80, 120, true), 
                       new CIDLO(42, -125, 3125, 0, 2500, false), 
                       new CIDLO(44, -200, 5000, 0, 4000, false), 
                       new CIDLO(50, -200, 5000, 0, 4000, false), 
                       new CIDLO(53, -350, 8750, 0, 7000, false), 
                       new CIDLO(60, -0.5, 12.5, 0, 10, false), 
                       new CIDLO(61, -5, 125, 0, 100, false), 
                       new CIDLO(62, -0.5, 12.5, 0, 10, false), 
                       new CIDLO(70, -8, 200, 0, 160, false), 
                       new CIDLO(80, -30, 750, 0, 600, false), 
                       new CIDLO(82, -20, 500, 0, 400, false), 
                       new CIDLO(90, -50, 1250, 0, 1000, false), 
                       new CIDLO(120, -0.3, 7.5, 0, 6, false), 
                       new CIDLO(121, -0.5, 12.5, 0, 10, false), 
                       new CIDLO(122, -5, 125, 0, 100, false), 
                       new CIDLO(123, -8, 200, 0, 160, false), 
                       new CIDLO(124, -20, 500, 0, 400, false), 
                       new CIDLO(125, -30, 750, 0, 600, false), 
                       new CIDLO(126, -50, 1250, 0, 1000, false), 
                       new CIDLO(127, -125, 3125, 0, 2500, true), 
                       new CIDLO(128, -200, 5000, 0, 4000, false), 
                       new CIDLO(129, -350, 8750, 0, 7000, false), 
                       new CIDLO(130, -0.3, 7.5, 0, 6, false), 
                       new CIDLO(131, -0.5, 12.5, 0, 10, false), 
                       new CIDLO(145, 0, 2.5, 0, 2.5, false), 
                       new CIDLO(146, 0, 2.5, 0, 2.5, true), 
                       new CIDLO(147, 0, 2.5, 0, 2.5, false), 
                       new CIDLO(148, 0, 2.5, 0, 2.5, true), 
                       new CIDLO(149, 0, 2.5, 0, 2.5, false), 
                       new CIDLO(150, 0, 2.5, 0.1, 2.4, false), 
                       new CIDLO(151, -105, 5, -100, 0, false), 
                       new CIDLO(152, -1.25, 26.25, 0, 25, false), 
                       new CIDLO(153, -1.25, 26.25, 0, 25, true), 
                       new CIDLO(154, -2, 42, 0, 40, false), 
                       new CIDLO(155, -2, 42, 0, 40, true), 
                       new CIDLO(156, -3, 63, 0, 60, false), 
                       new CIDLO(157, -3, 63, 0, 60, true), 
                       new CIDLO(158, -5, 105, 0, 100, false), 
                       new CIDLO(159, -5, 105, 0, 100, true), 
                       new CIDLO(160, -8, 168, 0, 160, false), 
                       new CIDLO(161, -8, 168, 0, 160, true), 
                       new CIDLO(162, -12.5, 262.5, 0, 250, false), 
                       new CIDLO(163, -12.5, 262.5, 0, 250, true), 
                       new CIDLO(164, -20, 420, 0, 400, false), 
                       new CIDLO(165, -20, 420, 0, 400, true), 
                       new CIDLO(166, -30, 630, 0, 600, false), 
                       new CIDLO(167, -30, 630, 0, 600, true), 
                       new CIDLO(168, -50, 1050, 0, 1000, false), 
                       new CIDLO(169, -50, 1050, 0, 1000, true), 
                       new CIDLO(170, -80, 1680, 0, 1600, false), 
                       new CIDLO(171, -80, 1680, 0, 1600, true), 
                       new CIDLO(172, -125, 2625, 0, 2500, false), 
                       new CIDLO(173, -125, 2625, 0, 2500, true), 
                       new CIDLO(174, -200, 4200, 0, 4000, false), 
                       new CIDLO(175, -200, 4200, 0, 4000, true), 
                       new CIDLO(176, -300, 6300, 0, 6000, false), 
                       new CIDLO(177, -300, 6300, 0, 6000, true), 
                       new CIDLO(178, -500, 10500, 0, 10000, false), 
                       new CIDLO(179, -500, 10500, 0, 10000, true), 
                       new CIDLO(180, -800, 16800, 0, 16000, false), 
                       new CIDLO(181, -800, 16800, 0, 16000, true), 
                       new CIDLO(182, -1250, 26250, 0, 25000, false), 
                       new CIDLO(183, -1250, 26250, 0, 25000, true), 
                       new CIDLO(184, -1600, 33600, 0, 32000, false), 
                       new CIDLO(185, -1600, 33600, 0, 32000, true), 
                       new CIDLO(186, -2000, 42000, 0, 40000, false), 
                       new CIDLO(187, -2000, 42000, 0, 40000, true), 
                       new CIDLO(188, -24, 26, -20, 20, false), 
                       new CIDLO(189, -72, 78, -60, 60, false), 
                       new CIDLO(190, -72, 78, -60, 60, false), 
                       new CIDLO(250, -24, 26, -20, 20, false), 
                       new CIDLO(251, -72, 78, -60, 60, false), 
                       new CIDLO(252, -36, 106, -30, 100, false), 
                       new CIDLO(253, -72, 78, -60, 60, false), 
                       new CIDLO(254, -30, 65, -25, 60, false), 
                       new CIDLO(255, -45, 85, -40, 80, false) };

        /// <summary>
        /// Because the argument is a byte, only codes 0 to 255 can be requested. Once this returns
        /// the object is fully populated, either from the matching row or from Clear's defaults.
        /// </summary>
        public CIDLADATA(byte typ)
        {
            Find(typ);
        }

        public override string ToString()
        {
            // Doubles are appended with the current culture's formatting, so the decimal separator
            // in this text can differ between machines. The suffix appears only when Absolutni is
            // true.
            return "Typ= " +
                Typ +
                " PracRozOd= " +
                PracovniRozsahOd +
                " PracRozDo= " +
                PracovniRozsahDo +
                " MerRozOd= " +
                MerenyRozsahOd +
                " MerRozDo= " +
                MerenyRozsahDo +
                (Absolutni ? 
                " ....Absolutni" : string.Empty);
        }

        /// <summary>
        /// Puts every field into the state Find leaves after a miss: zero type and ranges, with
        /// Absolutni true.
        /// </summary>
        public void Clear()
        {
            Typ = 0;
            PracovniRozsahOd = 0;
            PracovniRozsahDo = 0;
            MerenyRozsahOd = 0;
            MerenyRozsahDo = 0;
            Absolutni = true;
        }

        public void Find(byte typ)
        {
            // Clearing first is what makes a miss visible. Without it, a failed lookup would keep
            // the values of the previously loaded type.
            Clear();
            // The loop does not stop at the first match, so with duplicate codes the last matching
            // row would win. The table has no duplicates, so every call simply reads all rows.
            foreach (CIDLO cidlo in CIDLA)
            {
                // The byte argument is widened to int for the comparison, so Find(255) matches the
                // final row.
                if (cidlo.Typ == typ)
                {
                    Typ = cidlo.Typ;
                    PracovniRozsahOd = cidlo.PracovniRozsahOd;
                    PracovniRozsahDo = cidlo.PracovniRozsahDo;
                    MerenyRozsahOd = cidlo.MerenyRozsahOd;
                    MerenyRozsahDo = cidlo.MerenyRozsahDo;
                    Absolutni = cidlo.Absolutni;
                }
            }
        }

        /// <summary>
        /// Holds one table row. Its fields mirror the outer class's fields one for one, which lets
        /// Find copy them across directly.
        /// </summary>
        public class CIDLO
        {
            public int Typ;
            public double PracovniRozsahOd;
            public double PracovniRozsahDo;
            public double MerenyRozsahOd;
            public double MerenyRozsahDo;
            public bool Absolutni;

            /// <summary>
            /// Assigns the arguments to the fields in parameter order without any validation.
            /// </summary>
            public CIDLO(int _Typ, double _PracovniRozsahOd, double _PracovniRozsahDo, double _MerenyRozsahOd, double _MerenyRozsahDo, bool _Absolutni)
            {
                Typ = _Typ;
                PracovniRozsahOd = _PracovniRozsahOd;
                PracovniRozsahDo = _PracovniRozsahDo;
                MerenyRozsahOd = _MerenyRozsahOd;
                MerenyRozsahDo = _MerenyRozsahDo;
                Absolutni = _Absolutni;
            }

            /// <summary>
            /// Uses the same text format as the outer ToString, so a row and an object loaded from
            /// it print identically.
            /// </summary>
            public override string ToString()
            {
                return "Typ= " +
                    Typ +
                    " PracRozOd= " +
                    PracovniRozsahOd +
                    " PracRozDo= " +
                    PracovniRozsahDo +
                    " MerRozOd= " +
                    MerenyRozsahOd +
                    " MerRozDo= " +
                    MerenyRozsahDo +
                    (Absolutni ? " ....Absolutni" : string.Empty);
            }
        }
    }
}
