using System.Data;
using System.Text;
using System.Timers;
using System.Linq;
#if !PDA
#endif
namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public static void NaplnNastavComboVazby(ListStructure ComboVazby,int PoradiVazby , OBJEKTDATA dataObjekt , bool ZmenaVazby=false)
        {
			ListStructure mezi_seznam;
			int mezi_poradi=-1;

			mezi_seznam=new ListStructure();
            
            ADRESATYPCISLO mezi_AdrTypCis=dataObjekt.AdresaDatList().Where(adtc => adtc.TypCisloObjekt == null || (adtc.TypCisloObjekt as OBJEKTCISLODATA).PoleVazebVelicin == null).FirstOrDefault() as ADRESATYPCISLO;// vyhledani objektu, ktery nema zadne vazby(obvykle jen jedna adresa)-

            TreeStructure mezi_treeStructure;

			mezi_treeStructure=dataObjekt.OwnerTreeStructure;

			if((dataObjekt.OwnerTreeNodeStructure.Level==0)||((dataObjekt.OwnerTreeNodeStructure.Level==2)&&!dataObjekt.Parent.Attrib.JePodsystem && !dataObjekt.Parent.Attrib.JePristroj))
			{
				mezi_seznam.Items.Clear();

				switch (Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby].TypVyctuComba)
				{
					default:
						break;

					case 1: //VOLNE_HODNOTY
						mezi_seznam.Items.Add(new ListNodeStructure(ResourceString.GetString(ResourceString.ID.TEXT_16358),null));
						break;

					case 2://CERVENE_ZELENE
						mezi_seznam.Items.Add(new ListNodeStructure(ResourceString.GetString(ResourceString.ID.TEXT_16390),null));
						mezi_seznam.Items.Add(new ListNodeStructure(ResourceString.GetString(ResourceString.ID.TEXT_15356),null));
						break;
					case 3://NOKIA
						mezi_seznam.Items.Add(new ListNodeStructure(ResourceString.GetString(ResourceString.ID.TEXT_16359),null));
						break;
					case 4://CITACE+PORIZENE HODNOTY
						mezi_seznam.Items.Add(new ListNodeStructure(ResourceString.GetString(ResourceString.ID.TEXT_16358),null));
						mezi_seznam.Items.Add(new ListNodeStructure(ResourceString.GetString(ResourceString.ID.TEXT_16382),null));
						break;
				}

				switch (Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].Typ)
				{
					case Enums.TYP.CITACKOR://CITAC_KOREKCNI
						foreach ( VELICINADATA mezi_velicina in mezi_treeStructure.ListOfVeliciny(OBJEKTCISLODATA.FiltrVelicinaVazbaOtevreneVstupy))
						{
							if( Enums.In(mezi_velicina.Typ,Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby].PovoleneTypy) && (mezi_velicina.Vstup<2)&&

								(((dataObjekt.Parent.Typ==Enums.TYP.VYPOCTY)&&Enums.In(mezi_velicina.Parent.Typ,Enums.TYP.HWELCOR2,Enums.TYP.HWDATCOM2,Enums.TYP.HWMELCOR2,Enums.TYP.HWMAXELCOR2,Enums.TYP.HWNANOELCOR,Enums.TYP.EXT1,Enums.TYP.EXT2,Enums.TYP.ENCODER_NAMUR3,Enums.TYP.TMR,Enums.TYP.INDEXER,Enums.TYP.ENCODER_SCR3,Enums.TYP.HWNANOELCOR3,Enums.TYP.HWMELCOR3,Enums.TYP.HWLITEELCOR3,Enums.TYP.HWPICOELCOR3,Enums.TYP.HWULTRAPICOELCOR3,Enums.TYP.HWPICOELCOR,Enums.TYP.HWPICODATCOM))||
                                ((dataObjekt.Parent.Typ==Enums.TYP.ENCODER_NAMUR3)&&(mezi_velicina.Parent.Typ==Enums.TYP.ENCODER_NAMUR3))||
								((dataObjekt.Parent.Typ==Enums.TYP.EXT1)&&(mezi_velicina.Parent.Typ==Enums.TYP.EXT1))||
								((dataObjekt.Parent.Typ==Enums.TYP.TMR)&&(mezi_velicina.Parent.Typ==Enums.TYP.TMR))||
								((dataObjekt.Parent.Typ==Enums.TYP.ENCODER_HF)&&(mezi_velicina.Parent.Typ==Enums.TYP.ENCODER_HF))
							)
							)
							{
								if
								(
								(mezi_velicina.Typ==Enums.TYP.CITACDOUBLE)&&
                                (Enums.In(mezi_velicina.Parent.Typ, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.INDEXER, Enums.TYP.ENCODER_SCR3, Enums.TYP.EXT1, Enums.TYP.EXT2, Enums.TYP.TMR))
								)
								{
									if((mezi_velicina.Parent.Typ!=Enums.TYP.HWLITEELCOR3)||(mezi_velicina.Vstup==0))
									{
										mezi_seznam.Items.Add(new ListNodeStructure(mezi_velicina.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI,false),mezi_velicina));

										if (!ZmenaVazby)
										{
											if((EntityFabric)mezi_AdrTypCis.TypCisloObjekt==(EntityFabric)mezi_velicina)
											{
												mezi_poradi=mezi_seznam.Items.Count-1;
											}
										}
										else if((ComboVazby.SelectedIndex==mezi_seznam.Items.Count-1)&&((EntityFabric)mezi_AdrTypCis.TypCisloObjekt!=(EntityFabric)mezi_velicina))
										{
											mezi_AdrTypCis.Update(mezi_velicina);
											mezi_treeStructure.PrepisDoOdvozeneVeliciny(dataObjekt,false);
										}
									}
                                }
								else
								{
									foreach (VELICINADATA mezi_velicinaStejneUrovne in mezi_velicina.Parent.OwnerTreeNodeStructure.ListOfVeliciny(OBJEKTCISLODATA.FiltrCitacInfoAktivniNeOptime))
                                    {
										if(
											(mezi_velicinaStejneUrovne.Typ==Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby+1].PovoleneTypy[0])&&
											(Enums.In(mezi_velicina.Typ,Enums.TYP.CITAC,Enums.TYP.CITACDOUBLE))&&
											(mezi_velicina.Vstup==mezi_velicinaStejneUrovne.Vstup)&&
											(((CITACDATA)mezi_velicina).TypEncoderu == Enums.TYPENKODERU.NENI   )&&
											((mezi_velicina.Parent.Typ!=Enums.TYP.TMR)||(mezi_velicinaStejneUrovne.Vstup==0))
										)
										{
											mezi_seznam.Items.Add(new ListNodeStructure(mezi_velicina.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI,false),mezi_velicina));										
											if (!ZmenaVazby)
											{
												if((EntityFabric)mezi_AdrTypCis.TypCisloObjekt==(EntityFabric)mezi_velicina)
												{
													mezi_poradi=mezi_seznam.Items.Count-1;
												}
											}
											else if((ComboVazby.SelectedIndex==mezi_seznam.Items.Count-1)&&((EntityFabric)mezi_AdrTypCis.TypCisloObjekt!=(EntityFabric)mezi_velicina))
											{
												mezi_AdrTypCis.Update(mezi_velicina);
												mezi_treeStructure.PrepisDoOdvozeneVeliciny(dataObjekt,false);
											}
										}
                                    }
                                }
							}
						}
						break;
					case Enums.TYP.PRUTOKKOR://PRUTOK_KOREKCNI
						foreach ( PRUTOKDATA mezi_prutok in mezi_treeStructure.ListOfVeliciny(OBJEKTCISLODATA.FiltrPrutokyKorVazbaOtevreneVstupy))
						{
							if( Enums.In(mezi_prutok.Typ,Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby].PovoleneTypy) && (mezi_prutok.Vstup<2)&&
								(((dataObjekt.Parent.Typ==Enums.TYP.VYPOCTY)&&Enums.In(mezi_prutok.Parent.Typ,Enums.TYP.HWELCOR2,Enums.TYP.HWDATCOM2,Enums.TYP.HWMELCOR2,Enums.TYP.HWMAXELCOR2,Enums.TYP.HWNANOELCOR,Enums.TYP.HWNANOELCOR3,Enums.TYP.HWMELCOR3,Enums.TYP.HWLITEELCOR3,Enums.TYP.HWPICOELCOR3,Enums.TYP.HWULTRAPICOELCOR3,Enums.TYP.HWPICOELCOR,Enums.TYP.HWPICODATCOM))||
                                ((dataObjekt.Parent.Typ==Enums.TYP.ENCODER_NAMUR3)&&(mezi_prutok.Parent.Typ==Enums.TYP.ENCODER_NAMUR3))||
								((dataObjekt.Parent.Typ==Enums.TYP.EXT1)&&(mezi_prutok.Parent.Typ==Enums.TYP.EXT1))||
								((dataObjekt.Parent.Typ==Enums.TYP.TMR)&&(mezi_prutok.Parent.Typ==Enums.TYP.TMR))||
								((dataObjekt.Parent.Typ==Enums.TYP.ENCODER_HF)&&(mezi_prutok.Parent.Typ==Enums.TYP.ENCODER_HF))
							)
							)
							{
								if
								(
								(mezi_prutok.Typ==Enums.TYP.PRUTOK) && 
								(mezi_prutok.TypEncoderu==Enums.TYPENKODERU.NENI)&&((mezi_prutok.Parent.Typ!=Enums.TYP.TMR)||(mezi_prutok.Vstup==0))
								)
								{
									mezi_seznam.Items.Add(new ListNodeStructure(mezi_prutok.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI,false),mezi_prutok));

									if (!ZmenaVazby)
									{
										if((EntityFabric)mezi_AdrTypCis.TypCisloObjekt==(EntityFabric)mezi_prutok)
										{
											mezi_poradi=mezi_seznam.Items.Count-1;
										}
									}
									else if((ComboVazby.SelectedIndex==mezi_seznam.Items.Count-1)&&((EntityFabric)mezi_AdrTypCis.TypCisloObjekt!=(EntityFabric)mezi_prutok))
									{
										mezi_AdrTypCis.Update(mezi_prutok);
										mezi_treeStructure.PrepisDoOdvozeneVeliciny(dataObjekt,false);
									}
								}
							}
						}
						break;
					case Enums.TYP.RYCHLYARCHIV://RYCHLY_ARCHIV
						foreach ( VELICINADATA mezi_velicina in mezi_treeStructure.ListOfVeliciny(OBJEKTCISLODATA.FiltrCitacInfoJasnyStejnoSystemInfinityNeArchiv))
						{
							if(Enums.In(mezi_velicina.Typ,Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby].PovoleneTypy))
							{
								if (((PoradiVazby==0)&&(mezi_velicina.Parent.Typ==Enums.TYP.TLAKELGAS)&&(mezi_velicina.Vstup<2))||(PoradiVazby>0))
								{
									mezi_seznam.Items.Add(new ListNodeStructure(mezi_velicina.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI,false),mezi_velicina));

									if (!ZmenaVazby)
									{
										if((EntityFabric)mezi_AdrTypCis.TypCisloObjekt==(EntityFabric)mezi_velicina)
										{
											mezi_poradi=mezi_seznam.Items.Count-1;
										}
									}
									else if((ComboVazby.SelectedIndex==mezi_seznam.Items.Count-1)&&((EntityFabric)mezi_AdrTypCis.TypCisloObjekt!=(EntityFabric)mezi_velicina))
									{
										mezi_treeStructure.ZjistiObsazeniVstupu(dataObjekt.Parent.OwnerTreeNodeStructure.Tag);
										if (!mezi_treeStructure.VstupVyhovuje(mezi_velicina.Cislo,dataObjekt.Typ,dataObjekt.Parent.Typ))
										{
											CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR,Enums.TYPEERRORCOMMUNICATION.INPUT_IS_NOT_FREE));
										}
										else
										{
											OBJEKTCISLODATA mezi_puvodni=mezi_AdrTypCis.TypCisloObjekt;
											mezi_AdrTypCis.Update(mezi_velicina);
										
											if(FArUpravPerioduMereni(dataObjekt.OwnerTreeNodeStructure,null,mezi_treeStructure.SystemData.OwnerTreeNodeStructure))
											{
                                                mezi_treeStructure.PrepisDoOdvozeneVeliciny(dataObjekt, false);
											}
											else
											{
												mezi_AdrTypCis.Update(mezi_puvodni);
											}
										}
									}
								}
							}
						}
						break;
					default:// definovani seznamu velicin

                        foreach (OBJEKTCISLODATA mezi_AkCitDat in mezi_treeStructure.ListOfVeliciny().OrderBy(o=>o.Popis))
                        {
							if (Enums.In(mezi_AkCitDat.Typ, (Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby].PovoleneTypy)))
							{
								if (!JeCitacVystupHF(mezi_AkCitDat))//neni to DO a nejsou v impulsnim rezimu, na ktery neni HW pripraven
								{
									mezi_seznam.Items.Add(new ListNodeStructure(mezi_AkCitDat.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI,false),mezi_AkCitDat));

									if (!ZmenaVazby)
									{
										if((EntityFabric)mezi_AdrTypCis.TypCisloObjekt==(EntityFabric)mezi_AkCitDat)
										{
											mezi_poradi=mezi_seznam.Items.Count-1;
										}
									}
									else if((ComboVazby.SelectedIndex==mezi_seznam.Items.Count-1)&&((EntityFabric)mezi_AdrTypCis.TypCisloObjekt!=(EntityFabric)mezi_AkCitDat))
									{
										mezi_AdrTypCis.Update(mezi_AkCitDat);
										mezi_treeStructure.PrepisDoOdvozeneVeliciny(dataObjekt,false);
									}
									else if (Enums.In(mezi_treeStructure.SystemData.Typ, Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3))
									{
										mezi_treeStructure.PrepisDoOdvozeneVeliciny(dataObjekt,false);
									}
								}
							}
                        }
						//KONEC- definovani seznamu velicin

						if (Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby].TypVyctuComba == 1 || Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby].TypVyctuComba == 3)
						{
							if (!ZmenaVazby)
							{
								if (mezi_AdrTypCis.Typ == Enums.TYP.ZADNY)
								{
									mezi_poradi = 0;
								}
							}
							else if ((ComboVazby.SelectedIndex == 0) && (mezi_AdrTypCis.Typ != Enums.TYP.ZADNY))
							{
								mezi_AdrTypCis.Clear();
							}
						}

						if (Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby].TypVyctuComba == 2)
						{
							if (!ZmenaVazby)
							{
								if (dataObjekt is MODEMDATA)
								{
									if (!((MODEMDATA)dataObjekt).Bit_VypinatModem)
									{
										mezi_poradi = 0;
									}
									else
									{
										mezi_poradi = 1;
									}
								}
								if (dataObjekt is SYSTEMDATA)
								{
									if (!((SYSTEMDATA)dataObjekt).Bit0_VypinatModem)
									{
										mezi_poradi = 0;
									}
									else
									{
										mezi_poradi = 1;
									}
								}
							}
							else if (ComboVazby.SelectedIndex <= 1)
							{
								mezi_AdrTypCis.Clear();
								if (dataObjekt is MODEMDATA)
								{
									if (ComboVazby.SelectedIndex == 0)
									{
										((MODEMDATA)dataObjekt).Bit_VypinatModem = false;
									}
									else
									{
										((MODEMDATA)dataObjekt).Bit_VypinatModem = true;
									}
								}
								if (dataObjekt is SYSTEMDATA)
								{
									if (ComboVazby.SelectedIndex == 0)
									{
										((SYSTEMDATA)dataObjekt).Bit0_VypinatModem = false;
									}
									else
									{
										((SYSTEMDATA)dataObjekt).Bit0_VypinatModem = true;
									}
								}

							}
						}

						if (Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].PrvekAdresyDat[PoradiVazby].TypVyctuComba == 4)
						{
							if (!ZmenaVazby)
							{
								if (mezi_AdrTypCis.Typ == Enums.TYP.ZADNY)
								{
									mezi_poradi = 0;
								}
								if (mezi_AdrTypCis.Typ == Enums.TYP.HODNOTYCITACU)
								{
									mezi_poradi = 1;
								}
							}
							else if (ComboVazby.SelectedIndex == 0)
							{
								mezi_AdrTypCis.Clear();
							}
							else if (ComboVazby.SelectedIndex == 1)
							{
								mezi_AdrTypCis.Adresa = uint.MaxValue;
							}
						}
						break;

				}//switch (Constants.PoleVazebVelicin[dataObjekt.TypNaPrvekMaticeVazbyVelicin()].Typ)
				
				if(!ZmenaVazby && ComboVazby!=null)
				{
                    ComboVazby.Items = mezi_seznam.Items;
					ComboVazby.SelectedIndex=mezi_poradi;
				}
            }
        }//	public static void NaplnNastavComboVazby(ListStructure ComboVazby,int PoradiVazby,OBJEKTDATA dataObjekt,bool ZmenaVazby)
		#region PeriodMeasureChange
		public static void PeriodMeasureChange(OBJEKTDATA velicina, ushort periodaSekund)
		{

			if (!PeriodMeasureNodeChange(velicina, periodaSekund))
				return;

			OBJEKTDATA mainObjektData;
			foreach (OBJEKTDATA dataObjekt in velicina.OwnerTreeNodeStructure.ListOfAll())
			{
				mainObjektData = dataObjekt;

				#region Properties Change in node
			 	PeriodMeasureNodeChange(mainObjektData, periodaSekund);
				#endregion Properties Change in node

				#region Foreach zavislosti
				foreach (OBJEKTDATA dataObjektPodrizene in mainObjektData.OwnerTreeNodeStructure.ListOfAll())
				{
					PeriodMeasureNodeChange(dataObjektPodrizene, periodaSekund);
				}
				#endregion Foreach zavislosti
			}
			velicina.OwnerTreeStructure.RebuildNejmensiPeriodaSystemData();
		}
		#endregion PeriodMeasureChange
	}//	public partial class PARAM
}
