/*
 * Orders display-order nodes in one of five modes fixed when the comparer is built. PORADI and
 * OZNACENI compare one field, and TYPCISLO compares type, then number. METROLOG sorts by Zakladni
 * in descending order, then ranks types through a fixed table, then compares numbers. USER orders
 * nodes by where their Poradi stands in a supplied list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class PORADIZOBRAZENI : EntityFabric
        {
            public enum enumPORADIZOBRAZENISORT { METROLOG, USER, PORADI, TYPCISLO, OZNACENI }
            private class mySortClass : IComparer
            {
                /// <summary>
                /// Rank of each type in METROLOG mode; types sharing a rank, such as the four at 1,
                /// tie here and are then ordered by Cislo. For example ENERGIE (3) comes before
                /// ANALOG (9).
                /// </summary>
                Dictionary<Enums.TYP, int> indexType = new Dictionary<Enums.TYP, int>()
                {
                    { Enums.TYP.CITACPREP, 0 },
                    { Enums.TYP.CITAC, 1 }, { Enums.TYP.CITACINT, 1 }, { Enums.TYP.CITACDOUBLE, 1 }, { Enums.TYP.IMPULSVYSTUP, 1 },
                    { Enums.TYP.CITACKOR, 2 },
                    { Enums.TYP.ENERGIE, 3 },
                    { Enums.TYP.CITACPREPROZDIL, 4 },
                    { Enums.TYP.CITACROZDIL, 5 },
                    { Enums.TYP.CITACPREPTARIF, 6 },
                    { Enums.TYP.CITACTARIF, 7 }, { Enums.TYP.CITACTARIFDOUBLE, 8 },
                    { Enums.TYP.ANALOG, 9 }, { Enums.TYP.ANALOGVYSTUP, 9 }, { Enums.TYP.ANALOGINT, 9 }, { Enums.TYP.ANALOGINTDOUBLE, 10 },
                    { Enums.TYP.PRUTOK, 11 }, { Enums.TYP.PRUTOKKOR, 12 }, { Enums.TYP.PRUTOKPREP, 13 }, { Enums.TYP.KOEFPREP, 14 }, { Enums.TYP.KOMPRES, 15 }, { Enums.TYP.KOMPRES_Z, 16 }, { Enums.TYP.KOMPRES_ZB, 17 }, { Enums.TYP.VYHREVNOST, 18 }, { Enums.TYP.HUSTOTA, 19 },
                    { Enums.TYP.CITACPREPNAHR, 20 },
                    { Enums.TYP.CITACNAHR, 21 }, { Enums.TYP.CITACNAHRDOUBLE, 22 },
                    { Enums.TYP.ENERGIENAHR, 23 },
                    { Enums.TYP.BINSTAV, 30 }, { Enums.TYP.BINARVYSTUP, 30 }, { Enums.TYP.BINARINT, 30 }, { Enums.TYP.SUMAALARMU, 30 }, { Enums.TYP.SUMAVOLANI, 30 }, { Enums.TYP.CHYBAZARIZENI, 30 }, { Enums.TYP.OKNO, 30 },
                    { Enums.TYP.SETPOINT, 31 },
                    { Enums.TYP.DIAGNOSTIKA, 32 },
                    { Enums.TYP.CITACPREPSTAT, 33 },
                    { Enums.TYP.CITACSTAT, 34 }, { Enums.TYP.CITACSTATDOUBLE, 35 },
                    { Enums.TYP.ANALOGTIMESTAT, 36 }, { Enums.TYP.ANALOGSTAT, 36 },
                    { Enums.TYP.PRUTOKSTAT, 37 }, { Enums.TYP.PRUTOKTIMESTAT, 37 },
                    { Enums.TYP.TIMER, 38 }, { Enums.TYP.OKNOTARIF, 39 },
                    { Enums.TYP.KODVSTUPU, 40 },
                    { Enums.TYP.KONTROLAVSTUPU, 50 },
                    { Enums.TYP.ROVNICE, 51 },
                    { Enums.TYP.MODBUSMAPA, 52 }, { Enums.TYP.MODBUSMAPA_E3, 53 },
                    { Enums.TYP.QUICKBUTTONMAPA, 54 },
                    { Enums.TYP.RYCHLYARCHIV, 55 },
                    { Enums.TYP.FTPKLIENT, 56 }, { Enums.TYP.VOLANIMAPA, 57 },
                    { Enums.TYP.HTTPKLIENT, 58 },
                    { Enums.TYP.SMSCTRMAPA, 59 }, { Enums.TYP.SMSTXTMAPA, 60 },
                    { Enums.TYP.SYNCHRCASU, 61 },
                    { Enums.TYP.MODEM, 62 },
                    { Enums.TYP.CYVAZAKLIENT, 63 },
                    { Enums.TYP.DSFGKLIENT, 64 },
                    { Enums.TYP.DLMSSERVER, 65 },
                };
                /// <summary>
                /// Poradi values in the wanted order for USER mode; the list stays empty unless the
                /// two-argument constructor supplies one.
                /// </summary>
                List<Byte> userPoradi = new List<Byte>();

                public enumPORADIZOBRAZENISORT TypSort = enumPORADIZOBRAZENISORT.USER;

                public mySortClass(enumPORADIZOBRAZENISORT newTyp)
                {
                    this.TypSort = newTyp;
                }

                /// <summary>
                /// The list is kept by reference, not copied, so changing it later changes the
                /// order this comparer gives.
                /// </summary>
                public mySortClass(enumPORADIZOBRAZENISORT newTyp, List<Byte> newUserPoradi)
                {
                    this.TypSort = newTyp;
                    this.userPoradi = newUserPoradi;
                }

                /// <summary>
                /// Both arguments are cast to PORADIZOBRAZENINODE, so any other object makes the
                /// cast throw InvalidCastException.
                /// </summary>
                int IComparer.Compare(object x, object y)
                {
                    PORADIZOBRAZENINODE ax = (PORADIZOBRAZENINODE)x;
                    PORADIZOBRAZENINODE by = (PORADIZOBRAZENINODE)y;
                    int retval = 0;

                    switch (this.TypSort)
                    {
                        case enumPORADIZOBRAZENISORT.PORADI:
                            retval = ax.Poradi.CompareTo(by.Poradi);
                            break;

                        case enumPORADIZOBRAZENISORT.TYPCISLO:
                            retval = ax.Typ.CompareTo(by.Typ);
                            if (retval == 0)
                            {
                                retval = ax.Cislo.CompareTo(by.Cislo);
                            }
                            break;

                        case enumPORADIZOBRAZENISORT.OZNACENI:
                            retval = ax.Oznaceni.CompareTo(by.Oznaceni);
                            break;

                        case enumPORADIZOBRAZENISORT.METROLOG:
                            // Types missing from the table get 255 plus their enum value. With
                            // non-negative enum values this puts them after every listed type, and
                            // among themselves they follow enum order; an unlisted type with value
                            // 4 ranks 259.
                            var vax = indexType.ContainsKey(ax.Typ) ? indexType[ax.Typ] : (255 + (int)ax.Typ);
                            var vby = indexType.ContainsKey(by.Typ) ? indexType[by.Typ] : (255 + (int)by.Typ);
                            // The arguments are swapped here, so Zakladni sorts in descending
                            // order before type rank and Cislo are compared.
                            retval = by.Zakladni.CompareTo(ax.Zakladni);
                            if (retval == 0)
                            {
                                retval = vax.CompareTo(vby);
                            }
                            if (retval == 0)
                            {
                                retval = ax.Cislo.CompareTo(by.Cislo);
                            }
                            break;

                        case enumPORADIZOBRAZENISORT.USER:
                            // Poradi values absent from userPoradi get -1 from IndexOf and sort
                            // before listed ones. With userPoradi 5, 2, 9, a node with Poradi 7
                            // comes first, then 5, 2 and 9; with an empty list every pair ties.
                            var vix = userPoradi.IndexOf(ax.Poradi);
                            var viy = userPoradi.IndexOf(by.Poradi);
                            retval = vix.CompareTo(viy);
                            break;
                    }

                    return retval;
                }
            }

        }
    }
}
