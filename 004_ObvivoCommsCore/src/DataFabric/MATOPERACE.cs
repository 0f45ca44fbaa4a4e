/*
 * Holds one operation record of the PARAM data: a descriptor and an ADRESATYPCISLO address for
 * each of two operands, an operator, and a result descriptor, all read from a 12-byte block by
 * Deserialize. OperandNaTypCislo and TypCisloNaOperand are mirror conversions. For POINTERPARAM
 * operands they translate raw parameter addresses into PODMINKYLIMIT codes and back, and they pass
 * pointer operands to the operand's own conversion. Both read OwnerTreeStructure, so RebuildParent
 * must run before either of them. The same partial PARAM class also holds static helpers that
 * read, write, clamp and spread measurement periods across tree nodes, a dialog-driven check that
 * matches a device's period to its fast archive, and user32 imports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        [Serializable()]
        public partial class MATOPERACE
        {
            /// <summary>
            /// Descriptor of the first operand; its Oper kind decides in both conversion methods
            /// how Operand1 is treated.
            /// </summary>
            public TYPOPERAND TypOperandu1;
            /// <summary>
            /// Address of the first operand; Deserialize assigns its Adresa from the stream, and
            /// the conversion methods rewrite its Hodnota or let it resolve itself.
            /// </summary>
            public ADRESATYPCISLO Operand1;
            public TYPOPERAND TypOperandu2;
            public ADRESATYPCISLO Operand2;
            /// <summary>
            /// Operator code; the constructor starts it at NIC and Deserialize casts the raw byte
            /// into it, so an unknown byte gives an undefined enum value rather than an error.
            /// </summary>
            public Enums.TYPOPERATOR TypOperace;
            /// <summary>
            /// Result descriptor; only its raw byte is read, and it plays no part in the address
            /// conversions.
            /// </summary>
            public TYPOPERAND TypVysledku;

            public MATOPERACE()
            {
                TypOperace = Enums.TYPOPERATOR.NIC;
            }

            public override string ToString()
            {
                // Builds one diagnostic line from every descriptor and operand field;
                // TypCisloObjekt is read with ?. so an operand without a resolved object shows an
                // empty label, while the other member accesses have no null guard.
                return "Oper:" + this.TypOperandu1.Oper.ToString() + ", Val:" + this.TypOperandu1.Val.ToString()
                    + ", Indx:" + this.TypOperandu1.Index.ToString() + ", TypCislo1:" + this.Operand1.TypCisloObjekt?.Oznaceni
                    + ", Typ:" + this.Operand1.Typ.ToString() + ", Cislo:" + this.Operand1.Cislo.ToString() + ", Hodn:" + this.Operand1.Hodnota.ToString()
                    + ", TypOperace:" + TypOperace.ToString()
                    + ", Oper:" + this.TypOperandu2.Oper.ToString() + ", Val:" + this.TypOperandu2.Val.ToString() + ", Indx:" + this.TypOperandu2.Index.ToString()
                    + ", Typ:" + this.Operand2.Typ.ToString() + ", Cislo:" + this.Operand2.Cislo.ToString() + ", TypCislo2:" + this.Operand2.TypCisloObjekt?.Oznaceni
                    + ", Hodn:" + this.Operand2.Hodnota.ToString()
                    + ", Oper:" + this.TypVysledku.Oper.ToString() + ", Val:" + this.TypVysledku.Val.ToString() + ", Indx:" + this.TypVysledku.Index.ToString();
            }


            /// <summary>
            /// Tree used to resolve POINTERPARAM addresses; it is excluded from XML serialization,
            /// so it has to be restored through RebuildParent after loading before either
            /// conversion runs.
            /// </summary>
            [XmlIgnore]
            private TreeStructure OwnerTreeStructure;

            /// <summary>
            /// Takes the tree from the parent object, or null when parent is null, and lets both
            /// operands rebind to the same parent.
            /// </summary>
            public void RebuildParent(OBJEKTDATA parent)
            {
                this.OwnerTreeStructure = parent?.OwnerTreeStructure;
                Operand1.RebuildParent(parent);
                Operand2.RebuildParent(parent);
            }
            
            /// <summary>
            /// Overload for callers that hold the tree directly; both operands are rebound to the
            /// stored tree, so they share this record's tree.
            /// </summary>
            public void RebuildParent(TreeStructure treeStructure)
            {
                this.OwnerTreeStructure = treeStructure;
                Operand1.RebuildParent(this.OwnerTreeStructure);
                Operand2.RebuildParent(this.OwnerTreeStructure);
            }
            /// <summary>
            /// Converts both operands from stored addresses to object form, each by its own
            /// descriptor; OBJEKTDATADoAdresaDat below is the reverse step and applies the same
            /// offsets.
            /// </summary>
            public void AdresaDatDoOBJEKTDATA()
            {
                OperandNaTypCislo(TypOperandu1, ref Operand1);
                OperandNaTypCislo(TypOperandu2, ref Operand2);
            }
            public void OBJEKTDATADoAdresaDat()
            {
                TypCisloNaOperand(TypOperandu1, ref Operand1);
                TypCisloNaOperand(TypOperandu2, ref Operand2);
            }

            /// <summary>
            /// Replaces references to TypCisloObjekt with TypCisloObjektNew in both operands,
            /// whatever kind their descriptors are.
            /// </summary>
            public void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                Operand1.Replace(TypCisloObjekt, TypCisloObjektNew);
                Operand2.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            public List<ADRESATYPCISLO> AdresaDatList()
            {
                // Labels are rewritten on every call so a caller listing addresses can tell the
                // two operands apart.
                Operand1.Meno = "Operand1";
                Operand2.Meno = "Operand2";
                List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
                list.Add(Operand1);
                list.Add(Operand2);
                return list;
            }
        
            /// <summary>
            /// Operand is passed by ref so the updates land in Operand1 or Operand2 itself. For
            /// POINTERPARAM, Hodnota holds a raw address that is compared with known parameter
            /// positions and replaced by a PODMINKYLIMIT code on a match. A value with no match
            /// stays as it was.
            /// </summary>
            public void OperandNaTypCislo(TYPOPERAND TypOperandu, ref ADRESATYPCISLO Operand)
            {
                if (Enums.In(TypOperandu.Oper, new Enums.TYPOPER[] { Enums.TYPOPER.POINTER, Enums.TYPOPER.DELTAPOINTER, Enums.TYPOPER.IMPPOINTER, Enums.TYPOPER.DELTAIMPPOINTER }))
                    Operand.AdresaDatDoOBJEKTDATA();
                if (TypOperandu.Oper == Enums.TYPOPER.POINTERPARAM)
                {
                    STRKTPARAMETRU StrktParametru = OwnerTreeStructure.StrktParametru;
                    // StartPosition of the KOEFPREP objects numbered 0 and 1; a missing object
                    // counts as 0, so the limit checks then compare against the header itself plus
                    // 40 or 44.
                    Int64 OperandAdresaY = OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 0)?.StartPosition ?? 0;
                    Int64 OperandAdresaYp = OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 1)?.StartPosition ?? 0;
                    // Keeps the original address: the limit checks below may overwrite Hodnota,
                    // but the switch tests this unchanged value, so a match there replaces an
                    // earlier limit code.
                    uint Offset = Operand.Hodnota;
                    // Base for the table offsets: the Uroven0 address plus the Hlavicka address,
                    // lowered by 63 when Umi_ELCOR3 is set. TypCisloNaOperand builds the same
                    // base, so both directions agree.
                    uint VypAdrParamHead = StrktParametru.Uroven0.AdresaDat + StrktParametru.Hlavicka.AdresaDat;
                    if (OwnerTreeStructure.ConstParam.Umi_ELCOR3) VypAdrParamHead -= 63;

                    // Offset from the header. Example: Hlavicka.AdresaDat 1000, KOEFPREP 0 at
                    // StartPosition 300 and Hodnota 1340 give 340 = 300 + 40, so Hodnota becomes
                    // LimY.
                    uint OffsetFromHlavicka = (Operand.Hodnota - StrktParametru.Hlavicka.AdresaDat);
                    // The four checks are independent ifs; when both KOEFPREP positions are equal,
                    // for instance both missing, the Yp checks come later and their code is the
                    // one kept.
                    if (OffsetFromHlavicka == OperandAdresaY + 40)
                        Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.LimY;
                    if (OffsetFromHlavicka == OperandAdresaY + 44)
                        Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.LimYp;
                    if (OffsetFromHlavicka == OperandAdresaYp + 40)
                        Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.LimYcerv;
                    if (OffsetFromHlavicka == OperandAdresaYp + 44)
                        Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.LimYpcerv;

                    // Example: header 1000 and Uroven0 200 without ELCOR3 give base 1200; Hodnota
                    // 1307 lies 107 past it and becomes Qmin. A difference outside the eight
                    // listed offsets leaves Hodnota as the limit checks left it.
                    switch (Offset - VypAdrParamHead)
                    {
                        case 103:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.ZK2;
                            break;
                        case 107:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.Qmin;
                            break;
                        case 112:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.ZE;
                            break;
                        case 116:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.ZT;
                            break;
                        case 120:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.ZK1;
                            break;
                        case 124:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.Qmax;
                            break;
                        case 128:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.Qsnim;
                            break;
                        case 132:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.MaxQ;
                            break;
                    }
                }
            }

            /// <summary>
            /// Reverse of OperandNaTypCislo. Pointer kinds restore their own address, and a
            /// POINTERPARAM Hodnota that holds a PODMINKYLIMIT code is rebuilt into a raw address.
            /// Any other Hodnota passes through unchanged.
            /// </summary>
            public void TypCisloNaOperand(TYPOPERAND TypOperandu, ref ADRESATYPCISLO Operand)
            {
                if (Enums.In(TypOperandu.Oper, new Enums.TYPOPER[] { Enums.TYPOPER.POINTER, Enums.TYPOPER.DELTAPOINTER, Enums.TYPOPER.IMPPOINTER, Enums.TYPOPER.DELTAIMPPOINTER }))
                    Operand.OBJEKTDATADoAdresaDat();
                if (TypOperandu.Oper == Enums.TYPOPER.POINTERPARAM)
                {
                    STRKTPARAMETRU StrktParametru = OwnerTreeStructure.StrktParametru;
                    Int64 OperandAdresaY = OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 0)?.StartPosition ?? 0;
                    Int64 OperandAdresaYp = OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 1)?.StartPosition ?? 0;
                    // Limit addresses are rebuilt from the header alone, which matches the
                    // header-relative check in OperandNaTypCislo; the table entries use the
                    // combined base on the next line.
                    uint AdrParamHead = StrktParametru.Hlavicka.AdresaDat;
                    uint VypAdrParamHead = StrktParametru.Hlavicka.AdresaDat + StrktParametru.Uroven0.AdresaDat;
                    if (OwnerTreeStructure.ConstParam.Umi_ELCOR3) VypAdrParamHead -= 63;

                    // Example: with header 1000 and KOEFPREP 1 at 500, LimYpcerv becomes 1000 +
                    // 500 + 44 = 1544, and OperandNaTypCislo maps 1544 back to LimYpcerv.
                    switch (Operand.Hodnota)
                    {
                        case (uint)Enums.PODMINKYLIMIT.LimY:
                            Operand.Hodnota = AdrParamHead + (uint)OperandAdresaY + 40;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.LimYp:
                            Operand.Hodnota = AdrParamHead + (uint)OperandAdresaY + 44;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.LimYcerv:
                            Operand.Hodnota = AdrParamHead + (uint)OperandAdresaYp + 40;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.LimYpcerv:
                            Operand.Hodnota = AdrParamHead + (uint)OperandAdresaYp + 44;
                            break;

                        // Table entries use the base plus the same offsets as the switch in
                        // OperandNaTypCislo; with base 1200, ZK2 becomes 1303 and MaxQ becomes
                        // 1332.
                        case (uint)Enums.PODMINKYLIMIT.ZK2:
                            Operand.Hodnota = VypAdrParamHead + (uint)103;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.Qmin:
                            Operand.Hodnota = VypAdrParamHead + (uint)107;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.ZE:
                            Operand.Hodnota = VypAdrParamHead + (uint)112;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.ZT:
                            Operand.Hodnota = VypAdrParamHead + (uint)116;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.ZK1:
                            Operand.Hodnota = VypAdrParamHead + (uint)120;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.Qmax:
                            Operand.Hodnota = VypAdrParamHead + (uint)124;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.Qsnim:
                            Operand.Hodnota = VypAdrParamHead + (uint)128;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.MaxQ:
                            Operand.Hodnota = VypAdrParamHead + (uint)132;
                            break;
                    }
                }
            }

            /// <summary>
            /// Reads a fixed 12-byte record: for each operand a kind byte and a little-endian
            /// 4-byte address, then the operator byte and the result kind byte. It returns the
            /// stream position after the record so the caller can go on to the next one. The reader
            /// is not disposed, so memStream stays open.
            /// </summary>
            public long Deserialize(MemoryStream memStream)
            {
                BinaryReader br = new BinaryReader(memStream);
                TypOperandu1.OperandRaw = br.ReadByte();
                Operand1.Adresa = br.ReadUInt32();
                TypOperandu2.OperandRaw = br.ReadByte();
                Operand2.Adresa = br.ReadUInt32();
                TypOperace = (Enums.TYPOPERATOR)br.ReadByte();
                TypVysledku.OperandRaw = br.ReadByte();

                return memStream.Position;
            }
        }
		/// <summary>
		/// Writes the period into whichever field the concrete type has: NejmensiPeriodaSekund for
		/// system, calculation and device data, and PeriodaMereniSekund for counter-period, analog
		/// and flow data. Any other type, or null, is left unchanged.
		/// </summary>
		public static void SetPeriodyMereniDataSekund(PARAM.OBJEKTDATA dataObject, ushort NejmensiPeriodaSekund)
		{
			if (dataObject is PARAM.SYSTEMDATA)
			{
				((PARAM.SYSTEMDATA) dataObject).NejmensiPeriodaSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.VYPOCTYDATA)
			{
				((PARAM.VYPOCTYDATA) dataObject).NejmensiPeriodaSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.ZARIZENIDATA)
			{
				((PARAM.ZARIZENIDATA) dataObject).NejmensiPeriodaSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.CITACPERIODAMERENIDATA)
			{
				((PARAM.CITACPERIODAMERENIDATA) dataObject).PeriodaMereniSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.ANALOGDATA)
			{
				((PARAM.ANALOGDATA) dataObject).PeriodaMereniSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.PRUTOKDATA)
			{
				((PARAM.PRUTOKDATA) dataObject).PeriodaMereniSekund = NejmensiPeriodaSekund;
			} //if
		
		}
		/// <summary>
		/// Reads the period back, using the same type checks in the same order as
		/// SetPeriodyMereniDataSekund; for null or any other type it returns the last entry of
		/// Constants.PeriodaCas as a default.
		/// </summary>
		public static ushort DejPeriodyMereniDataSekund(PARAM.OBJEKTDATA dataObject)
		{
			ushort result;
			if (dataObject is PARAM.SYSTEMDATA)
			{
				result = ((PARAM.SYSTEMDATA) dataObject).NejmensiPeriodaSekund;
			}
			else
			{
				if (dataObject is PARAM.VYPOCTYDATA)
				{
					result = ((PARAM.VYPOCTYDATA) dataObject).NejmensiPeriodaSekund;
				}
				else
				{
					if (dataObject is PARAM.ZARIZENIDATA)
					{
						result = ((PARAM.ZARIZENIDATA) dataObject).NejmensiPeriodaSekund;
					}
					else
					{
						if (dataObject is PARAM.CITACPERIODAMERENIDATA)
						{
							result = ((PARAM.CITACPERIODAMERENIDATA) dataObject).PeriodaMereniSekund;
						}
						else
						{
							if (dataObject is PARAM.ANALOGDATA)
							{
								result = ((PARAM.ANALOGDATA) dataObject).PeriodaMereniSekund;
							}
							else
							{
								if (dataObject is PARAM.PRUTOKDATA)
								{
									result = ((PARAM.PRUTOKDATA) dataObject).PeriodaMereniSekund;
								}
								else
								{
									result = Constants.PeriodaCas.Last();
								} //if
					
							} //if
					
						} //if
			
					} //if
		
				} //if
			
			} //if
		
			return result;
		}
		/// <summary>
		/// Copies the counter's PeriodaMereniSekund to every flow node among its siblings whose
		/// Vstup equals the counter's. Short-circuit &amp;&amp; makes the PRUTOKDATA cast run only
		/// after the Typ check. The counter must have a tree node that has a parent.
		/// </summary>
		public static void propisPerioduDoPrutoku(PARAM.CITACDATA citac)
		{
			foreach (PARAM.TreeNodeStructure node in citac.OwnerTreeNodeStructure.Parent.Nodes)
			{
				PARAM.TreeNodeStructure prutokovanode = node;
				if (prutokovanode.Tag.Typ == Enums.TYP.PRUTOK && ((PARAM.PRUTOKDATA) prutokovanode.Tag).Vstup == citac.Vstup)
				{
					((PARAM.PRUTOKDATA) prutokovanode.Tag).PeriodaMereniSekund = citac.PeriodaMereniSekund;
				} //if
		
			} //foreach
		
		}
		/// <summary>
		/// For inputs without Bit_VFVstup, raises the requested period to a minimum: 60 when the
		/// parent is ENCODER_NAMUR3 and 10 when it is EXT1. Example: 30 under ENCODER_NAMUR3
		/// returns 60, and 30 under EXT1 returns 30; VF inputs pass through.
		/// </summary>
		public static ushort dejMinPeriodaCitacPrutok(PARAM.VELICINADATA velicina, ushort periodaSekund)
		{
			if (!velicina.Bit_VFVstup)
			{
				if (velicina.Parent.Typ == Enums.TYP.ENCODER_NAMUR3)
				{
					if (periodaSekund < 60)
					{
						periodaSekund = 60;
					}
				} //if
		
				if (velicina.Parent.Typ == Enums.TYP.EXT1)
				{
					if (periodaSekund < 10)
					{
						periodaSekund = 10;
					}
				} //if
		
			} //if
		
			return periodaSekund;
		}
		/// <summary>
		/// Matches the smallest period of a pressure or temperature device to its fast archive.
		/// Either node may be given, and the missing one is looked up from NodeSystem. It returns
		/// false when the user declines or when a change from the device side conflicts. Otherwise
		/// it returns true, including when no pair is found.
		/// </summary>
		public static bool FArUpravPerioduMereni(PARAM.TreeNodeStructure NodeFAr, PARAM.TreeNodeStructure NodeDevice, PARAM.TreeNodeStructure NodeSystem)
		{
			PARAM.TreeNodeStructure nodeFAr = NodeFAr;
			PARAM.TreeNodeStructure nodeDevice = NodeDevice;
			// Archive side: find the TLAKELGAS or TEPLOTAELGAS child of NodeSystem whose first
			// child's Tag is the object the archive's AdresaDatVeliciny points to.
			if (nodeFAr != ( null) && nodeDevice == ( null))
			{
				for(int i = 0; i < NodeSystem.Nodes.Count; i+= 1)
				{
					if ((Enums.In(NodeSystem.Nodes[ i].Tag.Typ, new Enums.TYP[] {Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS})) && (NodeSystem.Nodes[ i].Nodes.Count > 0) && ((EntityFabric) ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).AdresaDatVeliciny.TypCisloObjekt == (EntityFabric) NodeSystem.Nodes[ i].Nodes[0].Tag))
					{
						nodeDevice = NodeSystem.Nodes[ i];
						break;
					} //if
				} //for
			} //if
			// Device side: scan every object in the tree for a RYCHLYARCHIV whose
			// AdresaDatVeliciny targets the device's first child.
			if (NodeFAr == ( null) && NodeDevice != ( null) && nodeDevice.Nodes.Count > 0)
			{
				foreach (PARAM.OBJEKTDATA el2 in NodeSystem.Tag.OwnerTreeStructure.ListOfAll(null))
				{
					if (((Enums.In(nodeDevice.Tag.Typ, new Enums.TYP[] {Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS})) && (el2.Typ == Enums.TYP.RYCHLYARCHIV) && ((EntityFabric) ((PARAM.RYCHLYARCHIVDATA) el2).AdresaDatVeliciny.TypCisloObjekt == (EntityFabric) nodeDevice.Nodes[0].Tag)))
					{
						nodeFAr = el2.OwnerTreeNodeStructure;
						break;
					} //if
				} //foreach
			} //if
			if (nodeFAr != ( null) && nodeDevice != ( null))
			{
				// Conflict test against the limit 80 / 2^PocetVzorkuRychArch: 0 samples give 80
				// and 2 samples give 20, so a period of 20 or more conflicts. A period equal to
				// the first PeriodaCas entry with 0 samples also conflicts.
				if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund >= 80 / Math.Pow(2.0, ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch) || (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch == 0))
				{
					// A conflicting change from the device side is refused with an ERROR message
					// and false is returned. The BACK2 variant covers the first-entry, zero-sample
					// case and adds that entry's text.
					if (NodeFAr == ( null) && NodeDevice != ( null))
					{
						if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch == 0)
						{
							CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED_BACK2, ( null), string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED), ((PARAM.TLAKELGASDATA) nodeDevice.Tag).Nazev, ResourceString.GetString(Constants.TxtPolePeriodaArchivu[0]))));
						}
						else
						{
							CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED_BACK, ( null), string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED), ((PARAM.TLAKELGASDATA) nodeDevice.Tag).Nazev)));
						}
				
						return false;
					} //if
			
					// Archive side: search the first eight PeriodaCas entries from index 7
					// downward for the largest one below the limit, so PeriodaCas needs at least
					// eight entries. If none is below the limit, nothing changes and true is
					// returned.
					for(int j = 7; j >= 0; j--)
					{
						if (Constants.PeriodaCas[ j] < 80 / Math.Pow(2.0, ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch))
						{
							int k;
							// k is the position of the current period among the first eight
							// entries and is used only for its text in the prompt; it ends at 8
							// when the period is not among them.
							for(k = 0; k < 8; k+= 1)
							{
								if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[ k])
								{
									break;
								} //if
							} //for
					
							// In the first-entry, zero-sample case the prompt offers PeriodaCas[1]
							// instead of entry j, and a Yes answer is followed by an information
							// message about the change.
							if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch == 0)
							{
								PARAM.EventReturn yesno = CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED, ( null), string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED), ResourceString.GetString(Constants.TxtPolePeriodaArchivu[k]), ((PARAM.TLAKELGASDATA) nodeDevice.Tag).Nazev, ResourceString.GetString(Constants.TxtPolePeriodaArchivu[1]))));
								if (yesno == PARAM.EventReturn.No)
								{
									return false;
								}
								else
								{
									CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, ( null), ResourceString.GetString(Constants.TxtChangingMeasurePeriod)));
								}
						
							}
							else
							{
								PARAM.EventReturn yesno = CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED, ( null), string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED), ResourceString.GetString(Constants.TxtPolePeriodaArchivu[k]), ((PARAM.TLAKELGASDATA) nodeDevice.Tag).Nazev, ResourceString.GetString(Constants.TxtPolePeriodaArchivu[j]))));
								if (yesno == PARAM.EventReturn.No)
								{
									return false;
								} //if
						
							} //if
					
							// The same test picks the new value: PeriodaCas[1] in the special
							// case, otherwise entry j, which ends the search at the first suitable
							// entry.
							if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch == 0)
							{
								((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund = Constants.PeriodaCas[1];
							}
							else
							{
								((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund = Constants.PeriodaCas[j];
							} //if
					
							// Every child of the device is cast to analog data and given the new
							// period, so its channels follow the device.
							for(int i = 0; i < nodeDevice.Nodes.Count; i+= 1)
							{
								((PARAM.ANALOGDATA) nodeDevice.Nodes[ i].Tag).PeriodaMereniSekund = ((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund;
							} //for
							break;
						} //if
					} //for
				} //if
			} //if
		
			return true;
		}

        public static List<PARAM.IdUserReq> ListIdUserReq;

        /// <summary>
        /// Win32 user32 entry points for peeking, translating and dispatching queued window
        /// messages, plus a native message box.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PeekMessage")]
        public static extern bool PeekMessage(ref PARAM.NativeMessage lpMsg, IntPtr handle, uint mMsgFilterInMain, uint mMsgFilterMax, uint mRemoveMsg);

        [DllImport("user32.dll", EntryPoint = "TranslateMessage")]
        public static extern void TranslateMessage(ref PARAM.NativeMessage lpMsg);

        [DllImport("user32.dll", EntryPoint = "DispatchMessage")]
        public static extern void DispatchMessage(ref PARAM.NativeMessage lpMsg);

        [DllImport("User32.dll", EntryPoint = "MessageBox", CharSet = CharSet.Auto)]
        public static extern int MsgBox(IntPtr hWnd, string lpText, string lpCaption, uint uType);
    }
}
