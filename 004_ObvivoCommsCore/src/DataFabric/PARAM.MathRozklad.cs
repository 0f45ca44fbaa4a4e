/*
 * Breaks an equation's text into parts and records them as parallel lists: operands with their
 * operand types, operators with their priorities, and a stack of literal numbers, while problems
 * found on the way go into ListChyb. The constructor binds the instance to the equation object and
 * its owner tree, which supply the naming set and the objects that operands point to. The string
 * helpers tokenize the text, split off a "?" condition and pick out a comparison. NajdiTypZnacky
 * and JeDeltaVelicina turn names into types and numbers. PridejOperator and PridejOperand append
 * entries so the lists stay in step, and Clear resets them for reuse.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        ///  Třída v které se zapisují jednotlivé operandy, operatory a jejich priority pro výpočet rovnice
        /// </summary>
        public partial class MathRozklad
        {
            /// <summary>
            /// Owner tree of the equation, used to look up the objects that operands point to and
            /// to create default objects; null when the equation has no owner.
            /// </summary>
            internal PARAM.TreeStructure OwnerTreeStructure = null;

            /// <summary>
            /// Bracket depth stored in every TYPPRIORITA that PridejOperator and the implicit
            /// multiplication in PridejOperand create; PridejOperator only compares entries of
            /// equal depth and stops at a shallower one.
            /// </summary>
            internal byte Brackets = 0;

            internal PARAM.OBJEKTCISLODATA ObjRovnice =null;
            /// <summary>
            /// Chooses which name list NajdiTypZnacky searches: Item1 of DefaultOznaceni when 1,
            /// Item2 otherwise.
            /// </summary>
            internal byte SadaZnaku = 0;
            internal string OptimalizovanaRovnice;
            public PARAM.TreeErrorList ListChyb = new PARAM.TreeErrorList();
            /// <summary>
            /// Operand and TypOperandu are appended together in PridejOperand, so index i of one
            /// matches index i of the other.
            /// </summary>
            internal List<PARAM.ADRESATYPCISLO> Operand = new List<PARAM.ADRESATYPCISLO>();
            internal List<PARAM.TYPOPERAND> TypOperandu = new List<PARAM.TYPOPERAND>();
            /// <summary>
            /// Operator and Priorita are appended together, in PridejOperator or for an implicit
            /// multiplication in PridejOperand.
            /// </summary>
            internal List<Enums.TYPOPERATOR> Operator = new List<Enums.TYPOPERATOR>();
            internal List<PARAM.TYPPRIORITA> Priorita = new List<PARAM.TYPPRIORITA>();
            /// <summary>
            /// Literal values; an operand of value type keeps only its index into this list.
            /// </summary>
            internal List<double> ZasobnikCisel = new List<double>();



            /// <summary>
            /// Konstruktor rozkladovaca
            /// </summary>
            /// <param name="rovnice"></param>
            public MathRozklad(PARAM.OBJEKTCISLODATA rovnice)
            {
                ObjRovnice = rovnice;

                OwnerTreeStructure = rovnice?.OwnerTreeStructure;

                // Without an owner tree or its constant parameters, naming set 1 is used.
                this.SadaZnaku = (byte)((OwnerTreeStructure?.ConstParam == null) ? 1 :
                                                         OwnerTreeStructure.ConstParam.SadaOznaceni);

                // The first name of set 1 for every type except ZADNY; JeDeltaVelicina tries these
                // after its prefix.
                this.ZnakyDelta = Constants.DefaultOznaceni.Where(x => x.Key != Enums.TYP.ZADNY)
                                                              .Select(x => x.Value.Item1[0])
                                                              .ToArray();
            }

            /// <summary>
            /// ToString
            /// </summary>
            /// <returns></returns>
            public override string ToString() => "Operand:" + this.Operand.Count +
                                                 " TypOperandu:" + this.TypOperandu.Count +
                                                 " Operator:" + this.Operator.Count +
                                                 " Priorita:" + this.Priorita.Count +
                                                 " ZasobnikCisel:" + this.ZasobnikCisel.Count;

            /// <summary>
            /// Delete all operands, operators ...
            /// </summary>
            public void Clear()
            {
                // New lists are created rather than emptied in place, so a list obtained earlier
                // keeps its contents; ListChyb alone is cleared in place.
                this.Operand = new List<PARAM.ADRESATYPCISLO>();
                this.TypOperandu = new List<PARAM.TYPOPERAND>();
                this.Operator = new List<Enums.TYPOPERATOR>();
                this.Priorita = new List<PARAM.TYPPRIORITA>();
                this.ZasobnikCisel = new List<double>();

                this.ListChyb.Clear();
            }

            /// <summary>
            /// Metoda která zjistí z RegEx jednotlivé porvky 
            /// </summary>
            /// <param name="rovnice">rovnice</param>
            /// <param name="withSpace">čárky</param>
            /// <returns></returns>
            public List<string> RegularnyVyrazTokens(string rovnice, bool withSpace = false)
            {
                // Alternatives are tried left to right at each position, so "Imp12" becomes one
                // token instead of the letter "I" followed by "mp12". Because
                // IgnorePatternWhitespace is set, the spaces inside the last alternative are
                // ignored. Characters that no alternative matches, such as spaces, are dropped.
                // Example: "Imp1+2*(T3)" gives "Imp1", "+", "2", "*", "(", "T3", ")".
                IEnumerable<Match> match = Regex.Matches(rovnice, @"([-+()*/&:^|]|>>|<<|[0-9]+|Prep\d{0,3}|Imp\d{0,3}|Poz\d{0,3}|DeltaPoz\d{0,3}|DeltaImp\d{0,3}|pvypn\d|T\d{0,3}|[a-zA-Z]?\(\d{1,3}\)[a-zA-Z]?|[a-zA-Z]( \( \d+ \.)?)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace).Cast<Match>();
                List<string> result = match.Select(x => x.Value).Where(x => withSpace || x != ",").ToList();
                return result;
            }

            /// <summary>
            /// Metoda z Regulárního výrazu najde podmínku pokud obsahuje ?:
            /// </summary>
            /// <param name="rovnice">rovnice</param>
            /// <returns></returns>
            public List<string> RegularnyVyrazPodmienka(string rovnice)
            {
                // Splits on a "?" not directly next to "::"; empty or blank pieces are dropped, so
                // text without such a "?" yields at most one piece.
                List<string> spl = Regex.Split(rovnice, @"(?<!::)\s*\?\s*(?!::)").Where(x => string.IsNullOrWhiteSpace(x) == false).ToList();
                if (spl.Count > 1)
                {
                    // The text after "?" is split on "::". When there are several pieces and the
                    // first is not "(", the first piece is discarded.
                    List<string> trs = Regex.Split(spl[1].Trim(), @"\s*::\s*").ToList();
                    int counter = 0;
                    spl[1] = string.Empty;

                    if (trs.Count > 1 && trs[0] != "(")
                        trs.RemoveAt(0);

                    // Regex.Split always returns at least one piece, and one is removed only when
                    // there are two or more, so trs[0] exists on the first pass. Pieces are joined
                    // into spl[1] until the "(" and ")" pieces balance.
                    do
                    {
                        if (trs[0] == "(") counter++;
                        if (trs[0] == ")") counter--;
                        spl[1] += trs[0];
                        trs.RemoveAt(0);
                    } while (counter != 0 && trs.Count > 0);
                    // A single pair of enclosing brackets is removed from the chosen branch.
                    if (spl[1].StartsWith("(") && spl[1].EndsWith(")")) spl[1] = spl[1].Substring(1, spl[1].Length - 2);
                    // Whatever pieces remain, joined, become the third entry.
                    spl.Insert(2, string.Join(string.Empty, trs).Trim());
                }

                if (spl.Count <= 1)
                {
                    // Text without a condition becomes the form "1", "", text, "0", "".
                    spl = new List<string>(); spl.Add("1"); spl.Add(string.Empty); spl.Add(rovnice); spl.Add("0"); spl.Add(string.Empty);
                }

                // Three entries are padded to five, so index 3 exists for the check below.
                if (spl.Count == 3) { spl.Add("0"); spl.Add(string.Empty); }
                // An always-true condition with a "0" fourth entry is trimmed to three entries.
                // Example: plain "A+B" becomes "1", "", "A+B", "0", "" and then "", "A+B", "".
                if (spl[0] == "1" && spl[3] == "0")
                {
                    spl.RemoveAt(3); spl.RemoveAt(0);
                }
                return spl;
            }

            /// <summary>
            /// Nahrady
            /// </summary>
            /// <param name="rovnice"></param>
            /// <param name="nahrady"></param>
            /// <returns></returns>
            public List<string> Nahrady(string rovnice, string[] nahrady)
            {
                // Group 1 is an optional name from nahrady, inserted into the pattern as regex
                // alternatives; group 2 is a run of the characters < = > !. Example: "Imp1 >= 5"
                // with nahrady {"Imp1"} gives "Imp1" and ">=".
                string regex = @"\s*((?:" + string.Join("|", nahrady) + @")?)\s*([<=>!]+)\s*";

                List<string> result = new List<string>();
                Match match = new System.Text.RegularExpressions.Regex(regex).Match(rovnice);
                // With no comparison the list stays empty; otherwise it holds exactly two entries,
                // the name or an "unnamed" resource text, and then the operator.
                if (match.Success)
                {
                    if (string.IsNullOrEmpty(match.Groups[1].Value))
                        result.Add(ResourceString.ROVNICE_VELICINA_BEZ_MENA);
                    else
                        result.Add(match.Groups[1].Value);
                    result.Add(match.Groups[2].Value);
                }


                return result;
            }



            /// <summary>
            /// Metoda která rozpozná každý prvek rovnice od sebe a vyhodnotí ho
            /// </summary>
            /// <param name="velicina">název prvku/velicina (Imp1,T1...)</param>
            /// <param name="cislo">číslo (velicina2)</param>
            /// <returns></returns>
            internal Enums.TYP NajdiTypZnacky(string velicina, ref byte cislo)
            {
                Enums.TYP result = Enums.TYP.ZADNY;
                cislo = 0;
                // Takes the first run of letters and the digits right after it. Example: "Imp12"
                // gives "Imp" and 12. Byte.Parse throws an OverflowException for numbers above
                // 255.
                Match match = System.Text.RegularExpressions.Regex.Match(velicina, @"([a-zA-Z]+)(\d*)?");
                if (match.Success)
                {
                    velicina = match.Groups[1].Value;
                    if (match.Groups[2].Value != "") cislo = Byte.Parse(match.Groups[2].Value);
                }

                // A match in RovniceZnacky is overridden by any later match in the naming set.
                if (Constants.RovniceZnacky.ContainsKey(velicina))
                    result = (Enums.TYP)Constants.RovniceZnacky[velicina];

                // Only the first matching type is used because of the break.
                foreach (var item in Constants.DefaultOznaceni.Where(y => (this.SadaZnaku == 1 ? y.Value.Item1 : y.Value.Item2).Contains(velicina)))
                {
                    result = item.Key;

                    // When the owner's constant parameters report support for double counters, the
                    // three counter types are replaced by their double variants.
                    if (OwnerTreeStructure?.ConstParam?.UmiCitaceDouble ?? false)
                    {
                        if (result == Enums.TYP.CITACSTAT) result = Enums.TYP.CITACSTATDOUBLE;
                        if (result == Enums.TYP.CITACNAHR) result = Enums.TYP.CITACNAHRDOUBLE;
                        if (result == Enums.TYP.CITACTARIF) result = Enums.TYP.CITACTARIFDOUBLE;
                    }

                    // Names from the naming set need a number; without one an error is logged and
                    // ZADNY returned.
                    if (cislo == 0)
                    {
                        ListChyb.Add(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_ZNAK) + " " + velicina + ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_ZNAK2), null);
                        result = Enums.TYP.ZADNY;
                    }
                    break;
                }

                return result;
            }

            /// <summary>
            /// zjisti jestli velicina je Delta toho co je za velicina
            /// </summary>
            /// <param name="velicina"></param>
            /// <param name="cislo"></param>
            /// <returns></returns>
            internal bool JeDeltaVelicina(string velicina, string prefix, out byte cislo)
            {
                // A name that starts with prefix plus "Time" and ends with an apostrophe is the
                // only delta without an index; it is marked by 0xFF.
                if (velicina.StartsWith(prefix + "Time") && velicina.EndsWith("'"))
                {
                    cislo = 0xFF; //Delta This Time je bez cisla!!! Je to jedina Delta bez indexu
                    return true;
                }

                foreach (string znak in ZnakyDelta)
                {
                    if (velicina.StartsWith(prefix + znak))
                    {
                        // TryParse fails on an empty or non-numeric remainder or a value above
                        // 255, so such a name is not accepted and the next entry is tried.
                        if (Byte.TryParse(velicina.Substring((prefix + znak).Length), out cislo))
                        {
                            return true;
                        }
                    }
                }
                cislo = 0;
                return false;
            }


            /// <summary>
            /// Metoda která vytvoří výchozí objekt daného typu a čísla
            /// </summary>
            /// <param name="Typ">typ</param>
            /// <param name="Cislo">cislo</param>
            /// <returns>objekt</returns>
            internal PARAM.OBJEKTCISLODATA DejDefaultObject(Enums.TYP Typ, byte Cislo)
            {
                // Without an owner a throwaway tree is used, so the object is not added to any
                // real tree.
                PARAM.TreeStructure tree = OwnerTreeStructure ?? new PARAM.TreeStructure();
                PARAM.TreeNodeStructure TNodePom = tree.SelectedNode;
                // This writes a default ConstParam into the owner tree itself when it has none.
                if (tree.ConstParam == null) tree.ConstParam = new SYSTEMDATAKONST() { SadaOznaceni = 1 };
                // The object is added with number 255 and then given the requested type and
                // number.
                PARAM.OBJEKTCISLODATA result = (PARAM.OBJEKTCISLODATA)tree.Add(Typ, (byte)255);
                result.Typ = Typ; result.Cislo = Cislo;
                // The selection saved before Add is put back, so the caller's selected node is the
                // same afterwards.
                tree.SelectedNode = TNodePom;
                return result;
            }

            /// <summary>
            /// Metoda která přidává jeden operator a priority při rozkladu rovnice
            /// </summary>
            /// <param name="Typ">Typ operatoru</param>
            /// <param name="Prior">Priorita</param>
            internal void PridejOperator(Enums.TYPOPERATOR Typ, Enums.TYPPRIORITA Prior)
            {
                // Equal counts mean an operand is expected here, as at the start or right after
                // another operator, so every operator except a function is reported as misplaced.
                if ((this.Operand.Count == this.Priorita.Count) && (Prior != Enums.TYPPRIORITA.FUNCT))
                    this.ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_OPERATOR, this.Operand.LastOrDefault().TypCisloObjekt);



                bool Nesla = false;
                // Unary operators and functions start with value 0, all others with 63
                // (0b111_111).
                PARAM.TYPPRIORITA temp = new PARAM.TYPPRIORITA(this.Brackets, Prior, (byte)(Prior.In(Enums.TYPPRIORITA.UNARNI, Enums.TYPPRIORITA.FUNCT) ? 0 : 0b111_111));
                // Scans from the newest entry backwards, stops at the first entry of a shallower
                // bracket and skips deeper brackets and other priorities.
                for (int i = this.Priorita.Count - 1; i >= 0; i--)
                {
                    if (Nesla == true || (Priorita[i].Brackets < temp.Brackets))
                        break;
                    else if (Priorita[i].Brackets == temp.Brackets && Priorita[i].Prior == temp.Prior)
                    {
                        // The first entry with the same depth and priority is copied, its value
                        // adjusted, and the scan ends.
                        temp = new PARAM.TYPPRIORITA(Priorita[i].Brackets, Priorita[i].Prior, Priorita[i].Val);
                        switch (Priorita[i].Prior)
                        {
                            case Enums.TYPPRIORITA.UNARNI:
                            case Enums.TYPPRIORITA.FUNCT:
                                // Repeated unary operators or functions count up by one from the
                                // earlier value.
                                temp.Val++; Nesla = true;
                                break;
                            case Enums.TYPPRIORITA.LOR:
                            case Enums.TYPPRIORITA.LAND:
                            case Enums.TYPPRIORITA.BXOR:
                            case Enums.TYPPRIORITA.BOR:
                            case Enums.TYPPRIORITA.BAND:
                            case Enums.TYPPRIORITA.SOUCET:
                            case Enums.TYPPRIORITA.SOUCIN:
                            case Enums.TYPPRIORITA.PSOUCIN:
                                // The value goes down only when the earlier operator of the same
                                // level was a division or a minus. Example: in "a-b-c" the first
                                // minus gets 63 and the second 62, while in "a+b+c" both get 63.
                                if (this.Operator[i] == Enums.TYPOPERATOR.DELENI || this.Operator[i] == Enums.TYPOPERATOR.MINUS) temp.Val--;
                                Nesla = true;
                                break;
                            case Enums.TYPPRIORITA.SHIFT:
                            case Enums.TYPPRIORITA.ROVNO:
                            case Enums.TYPPRIORITA.MENSI:
                                // Shifts and comparisons always count down from the earlier value.
                                temp.Val--; Nesla = true;
                                break;
                        }
                    }
                }

                this.Operator.Add(Typ);
                this.Priorita.Add(temp);
            }

            /// <summary>
            /// Přidá hodnotu do zásobníku
            /// </summary>
            /// <param name="Typ">typ</param>
            /// <param name="Cislo">cislo</param>
            /// <param name="Hodnota">hodnota</param>
            internal void PridejOperand(PARAM.TYPOPERAND TOper, Enums.TYP Typ, byte Cislo, double Hodnota)
            {


                ADRESATYPCISLO adrPom;


                // More operands than priorities means the last entry was an operand, so a
                // multiplication with PSOUCIN priority and value 0 is inserted first. Example: "2
                // T1" is read as 2 times T1.
                if (this.Operand.Count > this.Priorita.Count)
                {
                    Operator.Add(Enums.TYPOPERATOR.NASOBENI); Priorita.Add(new PARAM.TYPPRIORITA(this.Brackets, Enums.TYPPRIORITA.PSOUCIN, (byte)0));
                }
                adrPom = new PARAM.ADRESATYPCISLO() { OwnerTreeStructure = OwnerTreeStructure };
                adrPom.RebuildParent(ObjRovnice);
                switch (TOper.Oper)
                {
                    // For the result operand the number goes into TOper.Index and the address is
                    // left empty.
                    case Enums.TYPOPER.VYSLEDEK:
                        TOper.Index = Cislo;
                        adrPom.Clear();
                        break;

                    case Enums.TYPOPER.POINTER:
                    case Enums.TYPOPER.DELTAPOINTER:
                    case Enums.TYPOPER.IMPPOINTER:
                    case Enums.TYPOPER.DELTAIMPPOINTER:
                        // Numbers in the text start at 1 and objects at 0, hence Cislo - 1; a
                        // number of 0 wraps round to 255 in the byte cast.
                        adrPom.Update(this.OwnerTreeStructure?.FindObjectZakladniTypCislo(Typ, (byte)(Cislo - 1)));
                        if (adrPom.TypCisloObjekt == null)
                        {
                            // When no object is found, a default object is created so the operand
                            // still has a target, and the error refers to it.
                            adrPom.TypCisloObjekt = this.DejDefaultObject(Typ, (byte)(Cislo-1));
                            this.ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_VELICINA, adrPom.TypCisloObjekt);
                        }
                        break;
                    case Enums.TYPOPER.POINTERPARAM:
                        // The address keeps the numeric value of the type itself rather than a
                        // reference to an object.
                        adrPom.Hodnota = (uint)(int)Typ;
                        if (Typ == Enums.TYP.IMP_IN_FREQ || Typ == Enums.TYP.IMP2_IN_FREQ)
                        {
                            // Input frequency needs a KOEFPREP object in the tree; when there is
                            // none a default one is created and reported.
                            if (this.OwnerTreeStructure?.FindTyp(Enums.TYP.KOEFPREP) == null)
                            {
                                PARAM.KOEFPREPDATA obj = (this.DejDefaultObject(Enums.TYP.KOEFPREP, 0) as PARAM.KOEFPREPDATA);
                                this.ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_VELICINA, obj);
                            }
                        }

                        break;
                    case Enums.TYPOPER.SYSTEMPARAM:
                        adrPom.UpdateHodnota(TOper.Index);
                        break;
                    case Enums.TYPOPER.HODNOTA:
                        // The index is taken before the value is appended, so it points at that
                        // value. Example: the first literal gets index 0, the second index 1.
                        adrPom.UpdateHodnota((uint)ZasobnikCisel.Count);
                        ZasobnikCisel.Add(Hodnota);
                        break;
                    case Enums.TYPOPER.NEOBSAZENO:
                        adrPom.UpdateHodnota((uint)ZasobnikCisel.Count); 
                        ZasobnikCisel.Add(Hodnota);
                        break;
                    default:
                        adrPom.UpdateHodnota((uint)ZasobnikCisel.Count);
                        ZasobnikCisel.Add(Hodnota);
                        break;
                }
                // Both lists grow together here, keeping them aligned.
                this.TypOperandu.Add(TOper);
                this.Operand.Add(adrPom);
            }


        }
    }
}
