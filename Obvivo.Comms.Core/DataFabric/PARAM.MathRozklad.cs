/*
 * Parses equation text into tokens and builds parallel lists from them: operands with their kinds,
 * operators with their priority entries, and a store of literal numbers. RegularnyVyrazTokens cuts
 * the text into tokens. RegularnyVyrazPodmienka splits an if/else form into its parts.
 * NajdiTypZnacky and JeDeltaVelicina classify quantity symbols in the symbol set chosen by
 * SadaZnaku. PridejOperand and PridejOperator append to the shared lists, record problems in
 * ListChyb and create placeholder tree objects for missing quantities, and Clear resets everything
 * so the instance can parse again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class MathRozklad
        {
            internal PARAM.TreeStructure OwnerTreeStructure;
            internal PARAM.OBJEKTCISLODATA ObjRovnice;
            /// <summary>
            /// Current bracket depth, stamped on every priority entry; PridejOperator only looks
            /// back at entries at this depth or deeper.
            /// </summary>
            internal byte Brackets;
            /// <summary>
            /// Index into each symbol array of Constants.DefaultOznaceni, choosing the naming set
            /// used to recognise symbols; it is 1 when there are no tree constants.
            /// </summary>
            internal byte SadaZnaku;
            internal string OptimalizovanaRovnice;

            public Obvivo.Comms.Core.DataFabric.PARAM.TreeErrorList ListChyb = new Obvivo.Comms.Core.DataFabric.PARAM.TreeErrorList();

            /// <summary>
            /// Operand and TypOperandu get one entry each per PridejOperand call, so equal indices
            /// describe the same operand.
            /// </summary>
            internal List<ADRESATYPCISLO> Operand = new List<ADRESATYPCISLO>();
            internal List<TYPOPERAND> TypOperandu = new List<TYPOPERAND>();
            /// <summary>
            /// Operator and Priorita grow in step; comparing Operand.Count with Priorita.Count
            /// tells whether an operand or an operator came last.
            /// </summary>
            internal List<Enums.TYPOPERATOR> Operator = new List<Enums.TYPOPERATOR>();
            internal List<TYPPRIORITA> Priorita = new List<TYPPRIORITA>();
            internal List<Double> ZasobnikCisel = new List<Double>();

            /// <summary>
            /// Symbols of the active set for every DefaultOznaceni key below 255, tried in order by
            /// JeDeltaVelicina.
            /// </summary>
            private string[] DeltaZnacky = new string[] { };

            public MathRozklad(PARAM.OBJEKTCISLODATA rovnice)
            {
                ObjRovnice = rovnice;
                OwnerTreeStructure = rovnice?.OwnerTreeStructure;
                SadaZnaku = OwnerTreeStructure?.ConstParam?.SadaOznaceni ?? 1;
                DeltaZnacky = Constants.DefaultOznaceni.Where(t => ((int)t.Key < (255))).Select(t => t.Value.Item1[SadaZnaku]).ToArray();
            }

            public override string ToString()
            {
                return String.Format("Operand={0}, TypOperandu={1}, Operator={2}, Priorita={3}, ZasobnikCisel={4}", Operand.Count, TypOperandu.Count, Operator.Count, Priorita.Count, ZasobnikCisel.Count);
            }

            /// <summary>
            /// New lists are assigned rather than the old ones emptied, so a list a caller took
            /// earlier keeps its contents; ListChyb is emptied in place.
            /// </summary>
            public void Clear()
            {
                Operand = new List<ADRESATYPCISLO>();
                TypOperandu = new List<TYPOPERAND>();
                Operator = new List<Enums.TYPOPERATOR>();
                Priorita = new List<TYPPRIORITA>();
                ZasobnikCisel = new List<Double>();
                ListChyb.Clear();
            }
            /// <summary>
            /// Alternatives are tried in the written order, so if/else win over VAR and hex over
            /// NUMBER; a name becomes FUNC only when '(' follows, and '==' stays one token.
            /// Unmatched characters are skipped. Example: '2*{Vb}+sin(x)' gives 2, *, {Vb}, +, sin,
            /// (, x, ).
            /// </summary>
            public List<string> RegularnyVyrazTokens(string rovnice, bool withSpace = false)
            {
                var pattern = @"
                                    (?ix)           # i = ignore case, x = ignore whitespace
                                    (
                                        (?<WS>\s+)                                                | # whitespace
                                        (?<KEYWORD>\b(?:if|else)\b)                               | # if / else
                                        (?<HEXNUMBER>\b0x[0-9A-Fa-f]+\b)                          | # hex cisla
                                        (?<NUMBER>\b\d+(?:[.,]\d+)?(?:[eE][+-]?\d+)?\b)           | # čísla
                                        (?<BRACED_WITH_PREFIX>[A-Za-z_]?\{[#A-Za-z0-9 _\-]+\})    | # {Vb}, d{Vbs}, {p_bar}
                                        (?<FUNC>[A-Za-z_][A-Za-z0-9_]*)(?=\s*\()                  | # funkcia pred '('
                                        (?<VAR>[A-Za-z_][A-Za-z0-9_]*|[0-9]hour)                  | # premenná
                                        (?<OPERATOR>\+\+|\+-|-\+|--|==|!=|<=|>=|&&|\|\||\+|-|\*|\/|\^|%|<|>|=|!|\||&|\^|~) | # operátory
                                        (?<LPAR>\()                                               | # (
                                        (?<RPAR>\))                                               | # )
                                        (?<COMMA>[,;])                                              # ;
                                    )";
                // A comma between digits belongs to NUMBER, so '1,2' is one token, while ';' and
                // any other comma become COMMA.
                var tokens = Regex.Matches(rovnice, pattern, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace).Cast<Match>().Select(m => m.Value).Where(v => !string.IsNullOrWhiteSpace(v) || withSpace).ToList();
                return tokens;
            }

            /// <summary>
            /// Example 'if (a&gt;b) x+1 else y': Split keeps the keywords, and the balanced bracket
            /// group becomes the condition, giving a&gt;b, x+1, y. Text without if gives '', text,
            /// '', and a missing else gives an empty else-part.
            /// </summary>
            public List<string> RegularnyVyrazPodmienka(string rovnice)
            {
                List<string> rozdelit = Regex.Split(rovnice, @"\b(if|else)\b\s*").Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
                if (rozdelit.Count > 1)
                {
                    List<string> podmienka = Regex.Split(rozdelit[1].Trim(), @"(\(|\))").ToList();
                    int level = 0;
                    rozdelit[1] = "";
                    // Drops the piece before the first '(', usually the empty string Split leaves
                    // there.
                    if ((podmienka.Count > 1) && (podmienka[0] != "("))
                    {
                        podmienka.RemoveAt(0);
                    }
                    // Takes pieces until the bracket depth returns to zero, so nested brackets
                    // stay in the condition and the rest becomes the then-part.
                    while (podmienka.Count > 0)
                    {
                        if (podmienka[0] == "(") level++;
                        if (podmienka[0] == ")") level--;
                        rozdelit[1] += podmienka[0];
                        podmienka.RemoveAt(0);
                        if (level == 0) break;
                    }
                    if ((rozdelit[1].StartsWith("(")) && (rozdelit[1].EndsWith(")")))
                    {
                        rozdelit[1] = rozdelit[1].Substring(1, rozdelit[1].Length - 2);
                    }
                    rozdelit.Insert(2, String.Join("", podmienka).Trim());
                }
                if (rozdelit.Count <= 1)
                {
                    rozdelit = new List<string>();
                    rozdelit.Add("if");
                    rozdelit.Add("");
                    rozdelit.Add(rovnice);
                    rozdelit.Add("else");
                    rozdelit.Add("");
                }
                if (rozdelit.Count == 3)
                {
                    rozdelit.Add("else");
                    rozdelit.Add("");
                }
                // Keywords are removed only from the if/cond/then/else/rest shape; other shapes
                // are returned as they are.
                if ((rozdelit[0] == "if") && (rozdelit[3] == "else"))
                {
                    rozdelit.RemoveAt(3);
                    rozdelit.RemoveAt(0);
                }
                return rozdelit;
            }

            /// <summary>
            /// Matches the whole text as a count of at most two digits followed by one given name,
            /// inserted as regex text. With names hour and min, '15min' gives 15, min; 'hour' gives
            /// 1, hour; '100hour' gives an empty list.
            /// </summary>
            public List<string> Nahrady(string rovnice, string[] nahrady)
            {
                string pattern = @"^(?<num>\d{0,2})(?<unit>" + String.Join("|", nahrady) + ")$";
                var data = new List<string>();
                var m = new Regex(pattern).Match(rovnice);
                if (m.Success)
                {
                    if (String.IsNullOrEmpty(m.Groups["num"].Value))
                    {
                        data.Add("1");
                    }
                    else
                    {
                        data.Add(m.Groups["num"].Value);
                    }
                    data.Add(m.Groups["unit"].Value);
                }
                return data;
            }            

            /// <summary>
            /// 'T12' splits into T and 12, and a number above 255 makes Byte.Parse throw. The first
            /// matching symbol of the active DefaultOznaceni set overrides the RovniceZnacky type.
            /// Without a number it is recorded as ROVNICE_CHYBNY_ZNAK and ZADNY is returned.
            /// </summary>
            internal Enums.TYP NajdiTypZnacky(string velicina, ref byte cislo)
            {
                var retTyp = Enums.TYP.ZADNY;
                cislo = 0;
                var m = Regex.Match(velicina, @"^([A-Za-z]+)(\d+)$");
                if (m.Success)
                {
                    velicina = m.Groups[1].Value;
                    cislo = Byte.Parse(m.Groups[2].Value);
                }
                if (Constants.RovniceZnacky.ContainsKey(velicina))
                {
                    retTyp = Constants.RovniceZnacky[velicina];
                }                
                foreach (var pair in Constants.DefaultOznaceni.Where(t => t.Value.Item1[SadaZnaku] == velicina))
                {
                    retTyp = pair.Key;
                    if (this.OwnerTreeStructure?.ConstParam?.UmiCitaceDouble ?? false)
                    {
                        if (retTyp == Enums.TYP.CITACSTAT) retTyp = Enums.TYP.CITACSTATDOUBLE;
                        if (retTyp == Enums.TYP.CITACNAHR) retTyp = Enums.TYP.CITACNAHRDOUBLE;
                        if (retTyp == Enums.TYP.CITACTARIF) retTyp = Enums.TYP.CITACTARIFDOUBLE;
                    }
                    if (cislo != 0)
                    {
                        break;
                    }
                    ListChyb.Add(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_ZNAK) + " [" + velicina + "]");                    
                    retTyp = Enums.TYP.ZADNY;
                    break;
                }
                return retTyp;
            }

            /// <summary>
            /// Prefix+'{...}' reports 255. Otherwise the prefix, a DeltaZnacky symbol and a byte
            /// number must follow each other: with prefix 'd' and symbol 'X', 'dX3' gives 3, while
            /// 'dX' and 'dX300' fail.
            /// </summary>
            internal bool JeDeltaVelicina(string velicina, string prefix, out byte cislo)
            {
                if (velicina.StartsWith(prefix + "{") && (velicina.EndsWith("}")))
                {
                    cislo = 255;
                    return true;
                }

                foreach (string znacka in DeltaZnacky)
                {
                    if (velicina.StartsWith(prefix + znacka) && (Byte.TryParse(velicina.Substring((prefix + znacka).Length), out cislo)))
                    {
                        return true;
                    }
                }
                cislo = 0;
                return false;
            }            

            /// <summary>
            /// Creates a placeholder object in the owner tree, or in a new tree, adding constants
            /// with symbol set 1 if missing; SelectedNode is saved before Add and restored after.
            /// </summary>
            internal PARAM.OBJEKTCISLODATA DejDefaultObject(Enums.TYP Typ, Byte Cislo)
            {
                PARAM.TreeStructure treeList = OwnerTreeStructure ?? new PARAM.TreeStructure();
                PARAM.TreeNodeStructure tmp = treeList.SelectedNode;

                if (treeList.ConstParam == null)
                {
                    treeList.ConstParam = new PARAM.SYSTEMDATAKONST();
                    treeList.ConstParam.SadaOznaceni = 1;
                }

                var novyObjekt = (PARAM.OBJEKTCISLODATA)treeList.Add(Typ, 255);
                novyObjekt.Typ = Typ;
                novyObjekt.Cislo = Cislo;
                treeList.SelectedNode = tmp;

                return novyObjekt;
            }

            /// <summary>
            /// Equal Operand and Priorita counts mean no operand came since the previous operator,
            /// which is recorded as ROVNICE_CHYBNY_OPERATOR unless the operator is a function.
            /// </summary>
            internal void PridejOperator(Enums.TYPOPERATOR Typ, Enums.TYPPRIORITA Prior)
            {
                if (Operand.Count == Priorita.Count)
                {
                    if (Prior != Enums.TYPPRIORITA.FUNCT) { ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBNY_OPERATOR, Operand.LastOrDefault().TypCisloObjekt); }
                }
                Boolean vymazano = false;
                PARAM.TYPPRIORITA buf = new PARAM.TYPPRIORITA(Brackets, Prior, (Byte)((Enums.In<Enums.TYPPRIORITA>(Prior, Enums.TYPPRIORITA.UNARNI, Enums.TYPPRIORITA.FUNCT) ? 0 : 63)));
                // Scans back from the newest entry and stops at a shallower bracket. The first
                // entry with the same depth and class lends its value: +1 for unary or function,
                // -1 for SHIFT, ROVNO and MENSI, and -1 for other classes only after DELENI or
                // MINUS. With SOUCET at one depth, MINUS gets 63, the next PLUS 62, then another
                // PLUS 62.
                for (Int32 i = Priorita.Count - 1; i >= 0; i--)
                {
                    if ((vymazano) || (Priorita[i].Brackets < buf.Brackets)) { break; }
                    if ((Priorita[i].Brackets == buf.Brackets) && (Priorita[i].Prior == buf.Prior))
                    {
                        buf = new PARAM.TYPPRIORITA(Priorita[i].Brackets, Priorita[i].Prior, Priorita[i].Val);
                        switch (Priorita[i].Prior)
                        {
                            case Enums.TYPPRIORITA.UNARNI:
                            case Enums.TYPPRIORITA.FUNCT: { buf.Val++; vymazano = true; break; }
                            case Enums.TYPPRIORITA.LOR:
                            case Enums.TYPPRIORITA.LAND:
                            case Enums.TYPPRIORITA.BXOR:
                            case Enums.TYPPRIORITA.BOR:
                            case Enums.TYPPRIORITA.BAND:
                            case Enums.TYPPRIORITA.SOUCET:
                            case Enums.TYPPRIORITA.SOUCIN:
                            case Enums.TYPPRIORITA.PSOUCIN: { if ((Operator[i] == Enums.TYPOPERATOR.DELENI) || (Operator[i] == Enums.TYPOPERATOR.MINUS)) { buf.Val--; } vymazano = true; break; }
                            case Enums.TYPPRIORITA.SHIFT:
                            case Enums.TYPPRIORITA.ROVNO:
                            case Enums.TYPPRIORITA.MENSI: { buf.Val--; vymazano = true; break; }
                        }
                    }
                }
                Operator.Add(Typ);
                Priorita.Add(buf);
            }

            internal void PridejOperand(PARAM.TYPOPERAND TOper, Enums.TYP Typ, Byte Cislo, Double Hodnota)
            {
                // More operands than priority entries means two operands stand side by side, as in
                // '2{Vb}', so an implicit NASOBENI with PSOUCIN value 0 goes between them.
                if (Operand.Count > Priorita.Count)
                {
                    Operator.Add(Enums.TYPOPERATOR.NASOBENI);
                    Priorita.Add(new PARAM.TYPPRIORITA(Brackets, Enums.TYPPRIORITA.PSOUCIN, 0));
                }
                PARAM.ADRESATYPCISLO Adr = new PARAM.ADRESATYPCISLO();
                Adr.OwnerTreeStructure = OwnerTreeStructure;
                Adr.RebuildParent(ObjRovnice);
                switch (TOper.Oper)
                {
                    case Enums.TYPOPER.VYSLEDEK: TOper.Index = Cislo; Adr.Clear(); break;
                    case Enums.TYPOPER.POINTER:
                    case Enums.TYPOPER.DELTAPOINTER:
                    case Enums.TYPOPER.IMPPOINTER:
                    case Enums.TYPOPER.DELTAIMPPOINTER:
                        {
                            // Symbol numbers are 1-based, so number 3 looks up index 2; 0 wraps to
                            // 255 in the byte cast.
                            Adr.Update(OwnerTreeStructure?.FindObjectZakladniTypCislo(Typ, (Byte)(Cislo - 1)));
                            if (Adr.TypCisloObjekt == null)
                            {
                                Adr.TypCisloObjekt = DejDefaultObject(Typ, (Byte)(Cislo - 1));
                                ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_VELICINA, Adr.TypCisloObjekt);
                            }
                            break;
                        }
                    case Enums.TYPOPER.POINTERPARAM:
                        {
                            // The type code is the value; these two constant types also need a
                            // KOEFPREP object, which is otherwise created with an error.
                            Adr.Hodnota = (UInt32)Typ;
                            if (Typ == Enums.TYP.ELREL_KONST || Typ == Enums.TYP.TER_KONST)
                            {
                                if (OwnerTreeStructure?.FindTyp(Enums.TYP.KOEFPREP) == null)
                                {
                                    PARAM.KOEFPREPDATA konstanta = DejDefaultObject(Enums.TYP.KOEFPREP, 0) as PARAM.KOEFPREPDATA;
                                    ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ROVNICE_CHYBI_VELICINA, konstanta);
                                }
                            }
                            break;
                        }
                    case Enums.TYPOPER.SYSTEMPARAM: Adr.UpdateHodnota(TOper.Index); break;
                    case Enums.TYPOPER.HODNOTA: case Enums.TYPOPER.FUNC_LOGB: case Enums.TYPOPER.FUNC_NATLOG: case Enums.TYPOPER.FUNC_CONVDATETIMETOUNIX: case Enums.TYPOPER.FUNC_CONVUNIXTODATETIME: case Enums.TYPOPER.FUNC_CONVDATETIMETOSECONDS: case Enums.TYPOPER.FUNC_CONVSECONDSTODATETIME: default:
                        {
                            // The literal goes to ZasobnikCisel and the address keeps its index,
                            // so the third literal gets index 2.
                            Adr.UpdateHodnota((UInt32)ZasobnikCisel.Count);
                            ZasobnikCisel.Add(Hodnota);
                            break;
                        }
                }
                TypOperandu.Add(TOper);
                Operand.Add(Adr);
            }
        }          
    }
}
