/*
 * Two value structs describe data addresses: PRVEKVAZBYVELICIN pairs an Enums.TYP value with an
 * array of PRVEKADRESYDAT entries, and each entry holds an address string, two flags, a combo
 * number and the permitted types.
 */
namespace Obvivo.Comms.Core
{
    public struct PRVEKADRESYDAT
    {
        public string AdresaDat;
        public bool NemuzeBytNula;
        public int TypVyctuComba;
        public bool JeNutneVypocitatVazbu;
        public Enums.TYP[] PovoleneTypy;

        /// <summary>
        /// Arrays are reference types, so the struct keeps a reference to the caller's PovoleneTypy
        /// array, and copies of the struct share it.
        /// </summary>
        public PRVEKADRESYDAT(string adresaDat, bool nemuzeBytNula, int typVyctuComba, bool jeNutneVypocitatVazbu, Enums.TYP[] povoleneTypy)
        {
            this.AdresaDat = adresaDat;
            this.NemuzeBytNula = nemuzeBytNula;
            this.TypVyctuComba = typVyctuComba;
            this.JeNutneVypocitatVazbu = jeNutneVypocitatVazbu;
            this.PovoleneTypy = povoleneTypy;
        }

        public override string ToString()
        {
            // Only the address and the permitted types are printed, so two entries that differ
            // only in flags or combo number produce the same text.
            string text = "AdresaDat: " + AdresaDat + ", PovoleneTypy: " + string.Join<Enums.TYP>(" ", PovoleneTypy) + " ";
            return (text);
        }
    }

    public struct PRVEKVAZBYVELICIN
    {
        public Enums.TYP Typ;
        public PRVEKADRESYDAT[] PrvekAdresyDat;

        public PRVEKVAZBYVELICIN(Enums.TYP typ, PRVEKADRESYDAT[] prvekAdresyDat)
        {
            this.Typ = typ;
            this.PrvekAdresyDat = prvekAdresyDat;
        }

        public override string ToString()
        {
            // Each entry's own ToString output is joined with single spaces after the type name.
            string text = this.Typ.ToString() + ", " + string.Join<PRVEKADRESYDAT>(" ", PrvekAdresyDat) + " ";
            return (text);
        }
    }
}
