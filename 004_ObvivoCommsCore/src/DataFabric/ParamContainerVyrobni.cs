
/*
 * Flags, on each display-type device, every binary, analog or impulse output quantity whose input
 * is above 1, adding one ListChyb entry per quantity. The check runs only when
 * JePristrojPakistan(ConstParam) holds and the setup passed in reports InputBoardID 3.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            #region Kontrola na volný kanál
            public void CheckVyrobni(VyrobniInformaceFabric setupVC)
            {
                if (JePristrojPakistan(ConstParam) && setupVC.InputBoardID == 3)
                {
                    foreach (ZARIZENIDATA item in this.ListOfZarizeni(c => c is Obvivo.Comms.Core.DataFabric.PARAM.DISPLAYDATA))
                    {
                        foreach (VELICINADATA vel in item.OwnerTreeNodeStructure.ListOfVeliciny())
                        {
                            // Vstup values 0 and 1 pass; for example, an ANALOGVYSTUP on Vstup 2
                            // is reported with the quantity itself as the error's object.
                            if (Enums.In<Enums.TYP>(vel.Typ, new Enums.TYP[] { Enums.TYP.BINARVYSTUP, Enums.TYP.ANALOGVYSTUP, Enums.TYP.IMPULSVYSTUP })
                                && vel.Vstup > 1)
                            {
                                ListChyb.Add(string.Format("Na vstupu velicin \"{0}\" je pripojen volny kanal.  ", vel.Oznaceni), vel);
                            }
                        }
                    }
                }
            }
            #endregion
        }
    }
}
