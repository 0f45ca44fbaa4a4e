/*
 * Computes and adjusts measurement periods, in seconds, for objects of the data tree. It also
 * holds byte-level helpers for length lookups in CTR_List and for building and unpacking SMS PDU
 * data. PeriodMeasureAlign clamps a requested period by object type, parent type and input number.
 * FArUpravPerioduMereni pairs a pressure or temperature device with its fast archive and, if the
 * user agrees, replaces the device period and copies it to the device's child nodes. The ctrFind
 * methods return 0 both for a match at index 0 and for no match, and GetObjectIndLength relies on
 * that to end its chain walk; BuildPDUMessage packs text through StringToPDU, and PDUToString does
 * the reverse unpacking.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using Obvivo.Comms.Core;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Upraví periodu měření podle omezení daného typu veličiny a jejího nadřazeného zařízení
        /// </summary>
        /// <param name="velicina">velicina</param>
        /// <param name="periodaSekund">perioda v sekundach</param>
        /// <returns>upravená perioda v sekundách</returns>
        public static UInt16 PeriodMeasureAlign (OBJEKTDATA velicina, UInt16 periodaSekund)
        {
            // Types without a case reach default and get the input back unchanged. Most cases only
            // move the value to a bound; STATISTIKA/VYPOCTY and the matched ANALOG inputs replace
            // it outright.
            switch (velicina.Typ)
            {
                // Two-sided clamp to 10..30: 45 becomes 30, 5 becomes 10, and 20 stays.
                case Enums.TYP.SYSTEMPICOELCOR3:
                case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                    if (periodaSekund > 30) periodaSekund = 30;
                    if (periodaSekund < 10) periodaSekund = 10;
                    break;

                // Upper cap of 30 only, so a small value such as 1 passes through.
                case Enums.TYP.AO_ELCOR3:
                case Enums.TYP.HWLITEELCOR3:
                case Enums.TYP.HWMELCOR3:
                case Enums.TYP.HWNANOELCOR3:
                case Enums.TYP.SRM:
                    if (periodaSekund > 30) periodaSekund = 30;
                    break;
                
                case Enums.TYP.HWPICOELCOR3:
                case Enums.TYP.HWULTRAPICOELCOR3:
                    if (periodaSekund > 30) periodaSekund = 30;
                    // The lower bound of 10 applies only while the HASP software variant is below
                    // PICO20. With PICO20 or higher, a value of 5 is kept.
                    if ((periodaSekund < 10) && (AHoHASP.HASP.HaspInfo.VariantaSW < AHoHASP.HASP.VARIANTA_SW.PICO20)) periodaSekund = 10;
                    break;

                case Enums.TYP.STATISTIKA:
                case Enums.TYP.VYPOCTY:
                    // The input is ignored, and these objects always get the last entry of
                    // Constants.PeriodaCas.
                    periodaSekund = Constants.PeriodaCas.Last();
                    break;

                case Enums.TYP.TEPLOTAELGAS:
                case Enums.TYP.TLAKELGAS:
                    // The cap of 30 applies only if the node has children and the first child's
                    // ANALOGDATA has Bit_VelicinaMetrolog set. Without children, the Count test
                    // short-circuits before Nodes[0] is read.
                    if ((periodaSekund > 30) && (velicina.OwnerTreeNodeStructure.Nodes.Count > 0) &&
                        (((ANALOGDATA)velicina.OwnerTreeNodeStructure.Nodes[0].Tag).Bit_VelicinaMetrolog))
                       {
                           periodaSekund = 30;
                       }
                    break;

                case Enums.TYP.KOMBICIDLOELGAS:
                    if ((periodaSekund > 30) && (velicina.OwnerTreeNodeStructure.Nodes.Count > 0) &&
                         ((ANALOGDATA)velicina.OwnerTreeNodeStructure.Nodes[0].Tag).Bit_VelicinaMetrolog)
                       {
                           periodaSekund = 30;
                       }
                    // For the combined sensor, the cap checks only the first child. The lower
                    // bound of 10 applies if either of the first two children is marked
                    // metrological, and each Count test guards its own index.
                    if (periodaSekund < 10)
                       {
                           if ((velicina.OwnerTreeNodeStructure.Nodes.Count > 0) &&
                               ((ANALOGDATA)velicina.OwnerTreeNodeStructure.Nodes[0].Tag).Bit_VelicinaMetrolog)
                           {
                               periodaSekund = 10;
                           }
                           if ((velicina.OwnerTreeNodeStructure.Nodes.Count > 1) && 
                               ((ANALOGDATA)velicina.OwnerTreeNodeStructure.Nodes[1].Tag).Bit_VelicinaMetrolog)
                           {
                               periodaSekund = 10;
                           }
                       }
                    break;

                case Enums.TYP.ENCODER_SCR3:
                    // The object is cast to ZARIZENIDATA. With Bit_Asynchr_MSG the minimum is 30,
                    // otherwise 10, and no upper cap is applied. Example: 5 becomes 30 with the
                    // bit set and 10 without it.
                    if (((ZARIZENIDATA)velicina).Bit_Asynchr_MSG == true)
                        if (periodaSekund < 30) periodaSekund = 30; else { }
                    else
                        if (periodaSekund < 10) periodaSekund = 10; else { }
                    break;

                case Enums.TYP.CITAC:
                case Enums.TYP.CITACDOUBLE:
                case Enums.TYP.CITACINT:
                   // Parent?.Typ yields null for a parentless counter, so every comparison is
                   // false and the value comes back unchanged. The minimum of 10 covers
                   // ENCODER_SCR3 parents, and EXT1 parents with a GWF_SCR encoder.
                   if ((velicina.Parent?.Typ == Enums.TYP.ENCODER_SCR3) ||
                        ((velicina.Parent?.Typ == Enums.TYP.EXT1) && (((CITACDATA)velicina).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)))
                   {
                       if (periodaSekund < 10) periodaSekund = 10; else { }
                   }
                   // Under an ENCODER_NAMUR3 parent with a GWF_SCR encoder the minimum is 60.
                   // Because a parent has one type, at most one of the two blocks runs.
                   if ((velicina.Parent?.Typ == Enums.TYP.ENCODER_NAMUR3) && (((CITACDATA)velicina).TypEncoderu == Enums.TYPENKODERU.GWF_SCR) && (periodaSekund < 60))
                   {
                       periodaSekund = 60;
                   }
                   break;
                case Enums.TYP.PRUTOK:
                   // Same rules as the counter case, read through PRUTOKDATA.TypEncoderu: minimum
                   // 10 under ENCODER_SCR3 or under EXT1 with GWF_SCR, and minimum 60 under
                   // ENCODER_NAMUR3 with GWF_SCR.
                   if ((velicina.Parent?.Typ == Enums.TYP.ENCODER_SCR3) || 
                       ((velicina.Parent?.Typ == Enums.TYP.EXT1) && (((PRUTOKDATA)velicina).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)))
                   {
                       if (periodaSekund < 10) periodaSekund = 10; else { }
                   }
                   if ((velicina.Parent?.Typ == Enums.TYP.ENCODER_NAMUR3) && (((PRUTOKDATA)velicina).TypEncoderu == Enums.TYPENKODERU.GWF_SCR) && (periodaSekund < 60))
                   {
                       periodaSekund = 60;
                   }
                   break;

                case Enums.TYP.ANALOG:
                   if (velicina.Parent != null)
                      {
                           // Each line pairs a set of parent types with a range of input numbers
                           // Vstup. A match on any line forces the period to 120 whatever was
                           // passed in, so both 10 and 600 become 120. Example: input 5 under
                           // HWMELCOR3 matches the second line, while input 3 under the same
                           // parent matches none and is kept.
                           if (((velicina.Parent.Typ.In(Enums.TYP.HWELCOR2,Enums.TYP.HWDATCOM2,Enums.TYP.DATCOMAMR2, Enums.TYP.DATCOMAMR3, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3)) && (((ANALOGDATA)velicina).Vstup <= 2)) ||
                               ((velicina.Parent.Typ.In(Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3)) && ((((ANALOGDATA)velicina).Vstup >= 5) && (((ANALOGDATA)velicina).Vstup <= 6))) ||
                               ((velicina.Parent.Typ.In(Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR)) && ((((ANALOGDATA)velicina).Vstup >= 2) && (((ANALOGDATA)velicina).Vstup <= 4)) ||
                               ((velicina.Parent.Typ.In(Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM))        && ( ((ANALOGDATA)velicina).Vstup == 4)) ||
                               ((velicina.Parent.Typ.In(Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM)) && ((((ANALOGDATA)velicina).Vstup >= 7) && (((ANALOGDATA)velicina).Vstup <= 8)))
                               ))
                           {
                               periodaSekund = 120;
                           }

                       }
                   
                   if (velicina.Typ.In(Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS) && (((ANALOGDATA)velicina).Bit_VelicinaMetrolog) && (periodaSekund > 30))
                   {
                       periodaSekund = 30;
                   }
                   break;

                default:
                    break;
            }

            return periodaSekund;
        }
        /// <summary>
		/// FArUpravPerioduMereni
		/// Uprava periody měření při komunikaci RYCHLYARCHIV
        /// </summary>
        /// <param name="NodeFAr">TreeNodeStructure rychlého archivu, slouží pro získání PocetVzorkuRychArch</param>
        /// <param name="NodeDevice">TreeNodeStructure zařízení - tlakového nebo teplotního čidla</param>
        /// <param name="NodeSystem">TreeNodeStructure systému</param>
        /// <returns>bool true je OK</returns>
		public static bool FArUpravPerioduMereni(TreeNodeStructure NodeFAr, TreeNodeStructure NodeDevice, TreeNodeStructure NodeSystem)
		{
          // These are working copies: the missing one of the two nodes is filled in by a search
          // below. The original arguments stay untouched so that later code can tell which node
          // the caller supplied.
          TreeNodeStructure pomNodeFAr = NodeFAr;
          TreeNodeStructure pomNodeDevice = NodeDevice;
          int i;
          int j=0;

          // Archive supplied, device missing: search the system's direct children for a pressure
          // or temperature device whose first child is the object that the archive's
          // AdresaDatVeliciny refers to. The first match wins; if none matches, pomNodeDevice
          // stays null and the method returns true.
          if ((pomNodeFAr != null) && (pomNodeDevice == null))
             {
                for (i = 0; i < NodeSystem.Nodes.Count; i++)
			    {
				      if (((NodeSystem.Nodes[i].Tag.Typ.In(Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS))) && (NodeSystem.Nodes[i].Nodes.Count > 0))
					  {
					      if (((RYCHLYARCHIVDATA)pomNodeFAr.Tag).AdresaDatVeliciny.TypCisloObjekt == NodeSystem.Nodes[i].Nodes[0].Tag)
					      {
						      pomNodeDevice = NodeSystem.Nodes[i];
						      break;
					      }
					  }
				}

             }
          // Device supplied, archive missing: scan every object of the whole tree for a
          // RYCHLYARCHIV whose address refers to the device's first child, and take that archive's
          // tree node.
          if ((pomNodeFAr == null) && ( pomNodeDevice != null))
          {
              if (pomNodeDevice.Nodes.Count > 0)
              {

                  foreach (OBJEKTDATA objekt in NodeSystem.Tag.OwnerTreeStructure.ListOfAll())
                  {
                      if (((pomNodeDevice.Tag.Typ.In(Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS))) && (objekt.Typ == Enums.TYP.RYCHLYARCHIV))
                      {
                          if (((RYCHLYARCHIVDATA)objekt).AdresaDatVeliciny.TypCisloObjekt == pomNodeDevice.Nodes[0].Tag)
                          {
                              pomNodeFAr = objekt.OwnerTreeNodeStructure;
                              break;

                          }
                      }
                  }

              }
		  }         
             
          if ((pomNodeFAr != null) && (pomNodeDevice != null))
			{
				 // The limit is 80 divided by 2 to the power PocetVzorkuRychArch; for example, 3
				 // gives 80 / 8 = 10, and 0 gives 80. Action is needed when the device period is
				 // at or above the limit, or when it equals PeriodaCas[0] while the sample count
				 // is 0.
				 if (((TLAKELGASDATA)pomNodeDevice.Tag).NejmensiPeriodaSekund >= (80.0 / Math.Pow(2, ((RYCHLYARCHIVDATA)pomNodeFAr.Tag).PocetVzorkuRychArch)) ||
					(((TLAKELGASDATA)pomNodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0]) && (((RYCHLYARCHIVDATA)pomNodeFAr.Tag).PocetVzorkuRychArch ==0))
				 {

                     // When the caller started from the device, nothing is changed. An error
                     // naming the device is reported, with a second variant for the PeriodaCas[0]
                     // and zero-sample case, and false is returned.
                     if ((NodeFAr == null) && (NodeDevice != null))
                     {
                        if ((((TLAKELGASDATA)pomNodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0]) && (((RYCHLYARCHIVDATA)pomNodeFAr.Tag).PocetVzorkuRychArch == 0))
                        {
                            CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED_BACK2, null, string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED, null), ((TLAKELGASDATA)pomNodeDevice.Tag).Nazev, ResourceString.GetString(Constants.TxtPolePeriodaArchivu[0]))));
                        }
                        else
                        {
                            CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED_BACK, null, string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED, null), ((TLAKELGASDATA)pomNodeDevice.Tag).Nazev)));
                        }
                        return false;
                     }

					  // Archive-first path: walk PeriodaCas from index 7 down and take the highest
					  // index whose value is below the limit. Both PeriodaCas and
					  // TxtPolePeriodaArchivu are indexed up to 7 here. If no index qualifies,
					  // nothing changes and true is returned.
					  for (int i2 = 7; i2 >= 0; i2--)
						 {
							 if (Constants.PeriodaCas[i2] < (80.0 / Math.Pow(2, ((RYCHLYARCHIVDATA)pomNodeFAr.Tag).PocetVzorkuRychArch)))
								{
									// j becomes the index of the device's current period, and is
									// used only to name that period in the question text.
									for (j = 0; j < 8; j++)
									   {
										  if (((TLAKELGASDATA)pomNodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[j])
											 break;
									   }
                                    // The user is asked yes or no, and a result of 0 cancels with
                                    // false. In the PeriodaCas[0] and zero-sample case the
                                    // proposed period is PeriodaCas[1], and on acceptance an extra
                                    // information message is shown.
                                    if (((TLAKELGASDATA)pomNodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((RYCHLYARCHIVDATA)pomNodeFAr.Tag).PocetVzorkuRychArch == 0)
                                    {
                                        if ((int)CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED,null,string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED, null), ResourceString.GetString(Constants.TxtPolePeriodaArchivu[j]),((TLAKELGASDATA)pomNodeDevice.Tag).Nazev,
									 ResourceString.GetString(Constants.TxtPolePeriodaArchivu[1])))) == 0 )								
                                        return false ;
                                        else
                                        CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null, ResourceString.GetString("SUpravenaPeriodaMereni")));							                                      
                                    }
                                    else
                                        if ((int)CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED, null, string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED, null), ResourceString.GetString(Constants.TxtPolePeriodaArchivu[j]), ((TLAKELGASDATA)pomNodeDevice.Tag).Nazev,
									 ResourceString.GetString(Constants.TxtPolePeriodaArchivu[i2])))) == 0 )								
                                        return false ;

                                    // The same condition as the question decides the stored value,
                                    // so the period written is the one the user accepted.
                                    if (((TLAKELGASDATA)pomNodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((RYCHLYARCHIVDATA)pomNodeFAr.Tag).PocetVzorkuRychArch == 0)
                                    {
                                        ((TLAKELGASDATA)pomNodeDevice.Tag).NejmensiPeriodaSekund = Constants.PeriodaCas[1];
                                    }
                                    else
                                       ((TLAKELGASDATA)pomNodeDevice.Tag).NejmensiPeriodaSekund = Constants.PeriodaCas[i2];
									// The new device period is copied to every child node as its
									// PeriodaMereniSekund. The outer loop then ends, so only one
									// index is ever applied.
									for (int i3 = 0; i3 < pomNodeDevice.Nodes.Count; i3++)
								   		((ANALOGDATA)pomNodeDevice.Nodes[i3].Tag).PeriodaMereniSekund = ((TLAKELGASDATA)pomNodeDevice.Tag).NejmensiPeriodaSekund;
                                                                                           
                                        break;
                                }
						 }                   
				}
				
				}
          
          return true;
		}

        public static UInt16 dejMinPeriodaCitacPrutok(VELICINADATA velicina, ushort periodaSekund)
        {
            // The rules apply only when Bit_VFVstup is clear: the minimum is then 60 under an
            // ENCODER_NAMUR3 parent and 10 under EXT1. Example: 30 under ENCODER_NAMUR3 becomes
            // 60, but with Bit_VFVstup set it stays 30. No upper bound is applied.
            if (!velicina.Bit_VFVstup)
            {
                if (velicina.Parent.Typ == Enums.TYP.ENCODER_NAMUR3)
                {
                    if (periodaSekund < 60) periodaSekund = 60;
                }
                if (velicina.Parent.Typ == Enums.TYP.EXT1)
                {
                    if (periodaSekund < 10) periodaSekund = 10;
                }
            }
            return periodaSekund;
        }
        
        public static void propisPerioduDoPrutoku(CITACDATA citac)
        {
            // The counter's siblings are the children of its tree node's parent. Each PRUTOK
            // sibling with the same input number Vstup gets the counter's period, so several flows
            // on one input are all updated.
            foreach (var prutokNode in citac.OwnerTreeNodeStructure.Parent.Nodes)
            {
                if ((prutokNode.Tag.Typ == Enums.TYP.PRUTOK) && (((PRUTOKDATA)prutokNode.Tag).Vstup == citac.Vstup))
                {
                    ((PRUTOKDATA)prutokNode.Tag).PeriodaMereniSekund = citac.PeriodaMereniSekund;
                }
            }
        }

        public static UInt16 DejPeriodyMereniDataSekund(OBJEKTDATA dataObject)
        {
           // The else-if chain returns the field of the first type test that succeeds, in this
           // order. SYSTEMDATA, VYPOCTYDATA and ZARIZENIDATA give NejmensiPeriodaSekund, and the
           // rest give PeriodaMereniSekund. An object matching none gets the last entry of
           // Constants.PeriodaCas.
           if (dataObject is SYSTEMDATA)
           {
                return ((SYSTEMDATA)dataObject).NejmensiPeriodaSekund;
           }
           else if (dataObject is VYPOCTYDATA)
           {
               return ((VYPOCTYDATA)dataObject).NejmensiPeriodaSekund;
           }
           else if (dataObject is ZARIZENIDATA)
           {
               return ((ZARIZENIDATA)dataObject).NejmensiPeriodaSekund;
           }
           else if (dataObject is CITACPERIODAMERENIDATA)
           {
               return ((CITACPERIODAMERENIDATA)dataObject).PeriodaMereniSekund;
           }
           else if (dataObject is ANALOGDATA)
           {
               return ((ANALOGDATA)dataObject).PeriodaMereniSekund;
           }
           else if (dataObject is PRUTOKDATA)
           {
               return ((PRUTOKDATA)dataObject).PeriodaMereniSekund;
           }
           else
           {
               return Constants.PeriodaCas.Last();
           }
        }

        public static void SetPeriodyMereniDataSekund(OBJEKTDATA dataObject, UInt16 NejmensiPeriodaSekund)
        {
           // Unlike the getter, these tests are independent ifs, so an object matching several
           // types has each matching field written. An object matching none is left as it is.
           if (dataObject is SYSTEMDATA)
           {
               ((SYSTEMDATA)dataObject).NejmensiPeriodaSekund = NejmensiPeriodaSekund;
           }
           if (dataObject is VYPOCTYDATA)
           {
               ((VYPOCTYDATA)dataObject).NejmensiPeriodaSekund = NejmensiPeriodaSekund;
           }
           if (dataObject is ZARIZENIDATA)
           {
               ((ZARIZENIDATA)dataObject).NejmensiPeriodaSekund = NejmensiPeriodaSekund;
           }
           if (dataObject is CITACPERIODAMERENIDATA)
           {
               ((CITACPERIODAMERENIDATA)dataObject).PeriodaMereniSekund = NejmensiPeriodaSekund;
           }
           if (dataObject is ANALOGDATA)
           {
               ((ANALOGDATA)dataObject).PeriodaMereniSekund = NejmensiPeriodaSekund;
           }
           if (dataObject is PRUTOKDATA)
           {
               ((PRUTOKDATA)dataObject).PeriodaMereniSekund = NejmensiPeriodaSekund;
           }
        }

        public static UInt16 ctrFindInd(UInt16 _id)
		{
			UInt16 i;

			// Linear search over CTR_List that returns the first index with the given _id. A
			// missing id also yields 0, so a caller cannot tell it from a match at index 0.
			for (i = 0; i < CTR_List.Length; i++)
			{
				if (CTR_List[i]._id == _id)
					return i;
			}

			return 0;
        }

		public static UInt16 ctrFindIndFunction(UInt16 _id)
		{
			UInt16 i;

			// Same search as ctrFindInd, applied to CTR_Function, with 0 returned for a missing
			// id.
			for (i = 0; i < CTR_Function.Length; i++)
			{
				if (CTR_Function[i]._id == _id)
					return i;
			}

			return 0;
		}

        public static UInt16 ctrFindIndStructure(UInt16 _id)
		{
            UInt16 i;

			// Same search over CTR_Structure; here too, 0 stands for both the first entry and no
			// match.
			for (i = 0; i < CTR_Structure.Length; i++)
			{
				if (CTR_Structure[i]._id == _id)
					return i;
			}

            return 0;
        }

		private static byte GetObjectLength(byte[] pObjekt, int offset, byte _att)
        {
            byte Len = 0;
            byte pocetpolozek = 0;

            // The first two bytes at offset are the object id, read by BitConverter in the
            // machine's byte order.
            UInt16 ind = ctrFindInd(BitConverter.ToUInt16(pObjekt, offset));

			// Attribute bit 0x01 adds one byte and makes the byte after the id an item count; bit
			// 0x04 adds another byte.
			if ((_att & 0x01) > 0)
			{
				Len++;
				pocetpolozek = pObjekt[offset + 2];
			}

			if ((_att & 0x04) > 0)
				Len++;

			// A count of 0xFF returns just these attribute bytes. Otherwise the length computed
			// here is dropped, and GetObjectIndLength recounts these bytes from _att.
			if (pocetpolozek == 0xFF)
				return Len;


			// Id 784 adds a fixed 6 bytes to the computed length.
			if (CTR_List[ind]._id == 784) // Identifikace menice SVM
				return (byte)(GetObjectIndLength(ind, _att, false) + 6);
			return GetObjectIndLength(ind, _att, false);
		}


		public static byte GetObjectIndLength(UInt16 ind, byte _att, bool JenPrvniPrvek)
		{
			byte Len = 0;

            // Bits 0x01 and 0x04 add one byte each, as in GetObjectLength.
            if ((_att & 0x01) > 0)
                Len++;

            if ((_att & 0x04) > 0)
                Len++;

            // Bits 0x02 and 0x08 each add the entry's Length, so with both set the entry counts
            // twice. The loop then follows _cid to the next entry, and stops when that lookup
            // yields 0 or, when JenPrvniPrvek is true, after one entry. Example: _att 0x0A over a
            // chain with Lengths 3 then 2 gives 6 + 4 = 10. The sum is a byte and wraps above 255.
            do
            {
                if ((_att & 0x02) > 0)
                    Len += CTR_List[ind].Length;
                if ((_att & 0x08) > 0)
                    Len += CTR_List[ind].Length;
                ind = ctrFindInd(CTR_List[ind]._cid);
            }
            while((ind != 0) && (JenPrvniPrvek == false));
            return Len;
        }


		private static Enums.UNIT GetObjectIndUnit(UInt16 ind)
		{
			return CTR_List[ind].Unit;
		}

		private static Enums.value_type GetObjectIndType(UInt16 ind)
		{
			return CTR_List[ind].Type;
		}

		public static ObalkaCTR_EN VytvorObalkuCTR(CTR_INPUT_PARAMETERS InputParameters, List<UInt16> listObjects, List<string> listValues)
		{
            return new ObalkaCTR_EN();
		}

		public static object ZpracujCTR_EN(SMSMessage sms_Message, int PlynarenskaHodina)
		{
            return null;
		}

        /// <summary>
        /// Unpacks 7-bit packed bytes back into one byte per character. A leading 0 or more than
        /// 140 input bytes gives null. The output holds (length * 8) / 7 bytes, so 7 input bytes
        /// give 8 characters.
        /// </summary>
        private static byte[] PDUToString(char[] v)
        {
            int i, j, k;
            byte b, c;
            byte[] arr_return = null;

            if (v[0] == 0)
                return arr_return;

            c = 0;
            k = 0;
            j = v.Length;

            if (j > 140)
                return arr_return;

            arr_return = new byte[(j * 8) /7];

            for (i = 1; i <= j; i++ )
            {
                        b = (byte)v[i - 1];
                        // For input position n = (i - 1) % 7, the low 7 - n bits of the byte are
                        // moved up by n and combined with the carry c from the previous byte.
                        // Example at n = 1: the low 6 bits shift left one place, and the carry
                        // from the first byte fills bit 0.
                        b = (byte)(b & ~(0xFF << (7 - ((i - 1) % 7))));
                        b = (byte)((b << ((i - 1) % 7)) | c);

                        arr_return[k] = b;
                        k++;

                        // The top n + 1 bits become the carry for the next character. After every
                        // seventh byte the carry is a full 7-bit character of its own, so it is
                        // emitted and reset to 0.
                        c = (byte)v[i - 1];
                        c = (byte)(c >> (7 - ((i - 1) % 7)));
                        if ((i % 7) == 0)
                        {
                            arr_return[k] = c;
                            k++;
                            c = 0;
                        }
            }

            // A zero in the last position is removed by copying all but that byte into a shorter
            // array.
            if (arr_return[arr_return.Length-1] == 0)
            {

                byte[] arr_return2 = new byte[arr_return.Length - 1];

                Buffer.BlockCopy(arr_return, 0, arr_return2, 0, arr_return2.Length);

                return arr_return2;
            }
            else
             return arr_return;
        }


        /// <summary>
        /// Packs 7-bit characters into octets. A leading 0, more than 160 characters, or any
        /// character with bit 0x80 set gives null. The size is j * 7 / 8 rounded up, so 8
        /// characters give 7 bytes and 9 give 8.
        /// </summary>
        private static char[] StringToPDU(char[] v)
        {
            if (v[0] == 0)
                return null;
            char[] arr_return;

            int i, j, k;
            int pocetvmezi;

            byte c, d;

            bool modulo;

            k = 0;

            
            j = v.Length;

            if (j > 160)
                return null;

            modulo = ((j * 7) % 8) != 0;
            pocetvmezi = (j * 7) / 8;
            if (modulo)
                pocetvmezi++;

            arr_return = new char[pocetvmezi];

            for (i = 0; i < j; i++)
            {
                c = (byte)v[i];

                if ((c & 0x80) != 0)
                    return null;

                if (i + 1 < j)
                    d = (byte)v[i + 1];
                else
                    d = 0x00;

                // With n = i % 8, the character is shifted right by n, and the next character's
                // low bits fill the top through a left shift by 7 - n. When n is 7, the previous
                // step has already consumed the character completely, so no byte is written.
                // Example: "AA" gives 0x41 | 0x80 = 0xC1 as the first byte.
                c = (byte)(c >> (i % 8));
                d = (byte)(d << (7 - (i % 8)));


                c = (byte)(c | d);
                if ((i % 8) != 7)
                    arr_return[k++] = (char)c;

            }

            return arr_return;
        }


        /// <summary>
        /// Builds the PDU as a string of hex digits, returned as a char array. The order is: the
        /// service centre part, two fixed bytes, the destination address, a fixed byte, a byte
        /// chosen by payload kind, a fixed byte, the length and finally the payload.
        /// </summary>
        private static char[] BuildPDUMessage(string SMSAddress, string SMSCenter, string Zprava, byte[] Data, UInt32 DataLength)
        {

            int PocetZnaku, i;
            string Hex, Hex_Zprava, PDU_Zprava, SMSC;


            Hex_Zprava = Zprava;

            //Stanoveni poctu cislic adresy centra a prevod z ASCII na HEX
            PocetZnaku = SMSCenter.Length;
            // The digit count is rounded up to even, so the length byte counts digit pairs plus
            // one for the type byte. Example: a centre of 12345 has 5 digits, rounds to 6, and
            // gives the prefix 04.
            if ((PocetZnaku % 2) != 0) PocetZnaku++;

            if (SMSCenter == "")
                SMSC = "00";
            else
            {
                //Prida pocet osmicek a ciselnou cast SMSC
                SMSC = "0" + (PocetZnaku / 2 + 1);

                // Numbers longer than 10 characters get 91, and others get 81.
                if (SMSCenter.Length > 10)
                    SMSC += "91";
                else
                    SMSC += "81";

                // Digits are written in swapped pairs, and an odd last digit is preceded by F. So
                // 12345 becomes 2143F5, and the full centre part reads 04812143F5.
                for (i = 0; i + 1 < SMSCenter.Length; i += 2)
                {
                    Hex = "" + SMSCenter[i + 1] + SMSCenter[i];
                    SMSC += Hex;
                }

                //Jeste prida pripadny znak 'F'
                if ((SMSCenter.Length % 2) != 0)
                    SMSC += "F" + SMSCenter[SMSCenter.Length - 1];
            }


            SMSC += "11";
            SMSC += "00";


            // A leading plus is stripped before counting. Unlike the centre's, the destination
            // length byte is the number of digits, not of pairs. Example: 12345 gives 05, then 81,
            // then 2143F5.
            if (SMSAddress[0] == '+')
                SMSAddress = SMSAddress.Substring(1);

            PocetZnaku = SMSAddress.Length;

            Hex = string.Format("{0:X2}", PocetZnaku);


            SMSC += Hex;


            if (SMSAddress.Length > 10)
                SMSC += "91";
            else
                SMSC += "81";

            for (i = 0; i + 1 < SMSAddress.Length; i += 2)
            {
                Hex = "" + SMSAddress[i + 1] + SMSAddress[i];
                SMSC += Hex;
            }

            // Jeste prida pripadny znak 'F' 
            if ((SMSAddress.Length % 2) != 0)
                SMSC += "F" + SMSAddress[i];

            SMSC += "00";

            // A binary payload is used only when the text is empty and Data holds at least one
            // byte; the length byte is then DataLength, and each of the DataLength bytes is
            // written as two hex digits. Otherwise the length byte counts text characters, not
            // packed bytes, and StringToPDU packs the text first.
            if ((Hex_Zprava == "") && (Data != null) && (DataLength > 0))
            {
                SMSC += "04";
                SMSC += "AA";
                PocetZnaku = (int)DataLength;

                Hex = string.Format("{0:X2}", PocetZnaku);

                SMSC += Hex;


                PDU_Zprava = "";

                for (i = 0; i < DataLength; i++)
                {
                    PDU_Zprava += string.Format("{0:X2}", Data[i]);
                }
            }
            else
            {

                SMSC += "00";
                SMSC += "AA";
 
                PocetZnaku = Hex_Zprava.Length;
                Hex = string.Format("{0:X2}", PocetZnaku);
                SMSC += Hex;

                PDU_Zprava = "";
                // toto zkonvertuje textové znaky 
                Hex = new string(StringToPDU(Hex_Zprava.ToCharArray()));

                for (i = 0; i < Hex.Length; i++)
                {
                    PDU_Zprava += string.Format("{0:X2}", (byte)Hex[i]);
                }

                
            }

            SMSC += PDU_Zprava;

            return SMSC.ToCharArray();


        }

        private static int GSMStrToInt(string Str)
        {
            // Spaces after the first character are replaced by 0, so "12 3" parses as 1203. A
            // space at index 0 makes IndexOf return 0 and is left for int.Parse, which accepts
            // leading white space by default.
            while (Str.IndexOf(" ") > 0)
            {
                char[] znaky = Str.ToCharArray();
                znaky[Str.IndexOf(" ")] = '0';
                Str = new string(znaky);
            }
		    
            return int.Parse(Str);
        }
    }
}
