/*
 * Holds one selectable entry (type, number, name, enabled flag and menu), renders it as a text
 * line and makes shallow copies.
 */
namespace Obvivo.Comms.Core
{
    public class AvailableTyp
    {
        public Enums.TYP Typ;
        public int Cislo;
        public string Nazev;
        public bool Enable;
        public Enums.MENU Menu;

        public AvailableTyp(Enums.TYP _typ, int _Cislo, string _Nazev, bool _Enable, Enums.MENU _Menu)
        {
            Typ = _typ;
            Cislo = _Cislo;
            Nazev = _Nazev;
            Enable = _Enable;
            Menu = _Menu;
        }

        public override string ToString()
        {
            // Enabled entries start with "+" and the others with a space, so a list of entries
            // stays aligned.
            return (Enable ? "+" : " ") + Nazev + " [" + Typ.ToString() + ", " + Cislo.ToString() + ", " + Enable.ToString()  + ", " + Menu.ToString() + "]";
        }

        public object Clone()
        {
            // A shallow copy whose fields hold the same values and references.
            return MemberwiseClone();
        }
    }
}
