/*
 * Holds one entry's Typ, Cislo, Nazev, Enable flag and Menu, with a one-line text form and a
 * shallow copy.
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
			this.Typ = _typ;
			this.Cislo = _Cislo;
			this.Nazev = _Nazev;
			this.Enable = _Enable;
			this.Menu = _Menu;
		}

		public override string ToString()
		{
			// The EN/DIS prefix runs straight into Nazev with no separator, and the line ends in
			// CRLF.
			return (this.Enable ? "EN" : "DIS") + this.Nazev + ": " + this.Typ.ToString() + "," + this.Cislo.ToString() + "," + this.Enable.ToString() + "," + this.Menu.ToString() + "\r\n";
		}

		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}
}
