using System;
using System.IO;
using System.Xml.Serialization;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Parametry STAR protokolu
    /// </summary>
    public partial class PARAM
    {
        /// <summary>
        /// Konfigurace pro načtení dat z reálného zařízení. Struktura musí být provedena pro zápis/čtení z/do konfiguračního souboru
        /// </summary>
        public partial class ZARIZENIDATA : DISPLAYDATA
        {
            #region Constructors
            /// <summary>
            /// Default constructor
            /// </summary>
            public ZARIZENIDATA()
            {
            } // ZARIZENIDATA

            /// <summary>
            /// Constructor with deserialize
            /// </summary>
            /// <param name="memStream">stream for deserialize</param>
            /// <param name="parent">parent item</param>
            /// <param name="treeStructure">hierarchy</param>
            public ZARIZENIDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            } // ZARIZENIDATA
            #endregion Constructors
            #region Publikace metod a vlastností

            #region AkcePriZmene
            /// <summary>
            /// Akce při změně (bitové pole)
            /// </summary>
            public byte AkcePriZmene { get; set; }

            /// <summary>
            /// Bit akce při změně: neměřit
            /// </summary>
            public bool Bit_Nemerit
            {
                // AkcePriZmene bit masks: 1 no measure, 2 alarm, 4 call, 16 basic quantity. Mask 8
                // is not used here.
                get { return EntityFabric.GetBool(AkcePriZmene, 1); }
                set { AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 1, value); }
            }
            /// <summary>
            /// Bit akce při změně: alarm
            /// </summary>
            public bool Bit_Alarm
            {
                get { return EntityFabric.GetBool(AkcePriZmene, 2); }
                set { AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 2, value); }
            }
            /// <summary>
            /// Bit akce při změně: volat
            /// </summary>
            public bool Bit_Volat
            {
                get { return EntityFabric.GetBool(AkcePriZmene, 4); }
                set { AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 4, value); }
            }
            /// <summary>
            /// Bit akce při změně: základní veličina
            /// </summary>
            public bool Bit_ZakladniVelicina
            {
                get { return EntityFabric.GetBool(AkcePriZmene, 16); }
                set { AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 16, value); }
            }
            #endregion AkcePriZmene

            #region NejmensiPerioda
            /// <summary>
            /// Index nejmenší periody měření
            /// </summary>
            [XmlIgnore()]
            public byte NejmensiPerioda;

            /// <summary>
            /// Nejmenší perioda měření v sekundách
            /// </summary>
            public UInt16 NejmensiPeriodaSekund
            {
                // Seconds are derived from the stored index. XML uses _NejmensiPerioda, while the
                // index field itself is ignored by XML.
                get { return DejPerioduMereniSekund(NejmensiPerioda, 0); }
                set { NejmensiPerioda = DejPerioduMereniIndex(value, 30); }
            }

            /// <summary>
            /// Nejmenší perioda měření v sekundách pro XML soubory
            /// </summary>
            public UInt16 _NejmensiPerioda
            {
                get
                {
                    return NejmensiPeriodaSekund;
                }
                set
                {
                    // Setting from XML goes through PeriodMeasureChange instead of writing
                    // NejmensiPerioda directly.
                    PeriodMeasureChange(this, value);
                }
            }
            #endregion NejmensiPerioda


            #region BitControl
            /// <summary>
            /// Značí zda je objekt přiřazen do daného archivu
            /// </summary>
            public bool Bit_Archiv(ARCHIVETYPE archiv)
            {
                // Archive types not listed here always count as not assigned.
                switch (archiv)
                {
                    case ARCHIVETYPE.ARCHIVBINARNI:
                        return Bit_BinarniArchiv;
                    case ARCHIVETYPE.ARCHIVDATOVY:
                        return Bit_DatovyArchiv;
                    case ARCHIVETYPE.ARCHIVRYCHLY1:
                        return Bit_Rychly1Archiv;
                    case ARCHIVETYPE.ARCHIVRYCHLY2:
                        return Bit_Rychly2Archiv;
                }

                return false;
            }
            public bool Bit_BinarniArchiv
            {
                // BitControl masks: 1 binary archive, 2 data archive, 32 and 64 fast archives, 24
                // port or slot.
                get { return EntityFabric.GetBool(BitControl, 1); }
                set { BitControl = EntityFabric.SetBool(BitControl, 1, value); }
            }
            public bool Bit_DatovyArchiv
            {
                get { return EntityFabric.GetBool(BitControl, 2); }
                set { BitControl = EntityFabric.SetBool(BitControl, 2, value); }
            }
            public bool Bit_Rychly1Archiv
            {
                get { return EntityFabric.GetBool(BitControl, 32); }
                set { BitControl = EntityFabric.SetBool(BitControl, 32, value); }
            }
            public bool Bit_Rychly2Archiv
            {
                get { return EntityFabric.GetBool(BitControl, 64); }
                set { BitControl = EntityFabric.SetBool(BitControl, 64, value); }
            }
            /// <summary>
            /// Bit_Nepocitat and Bit_Asynchr_MSG use mask 32, the same bit as Bit_Rychly1Archiv.
            /// Setting any one of them changes all three.
            /// </summary>
            public bool Bit_Nepocitat
            {
                get { return EntityFabric.GetBool(BitControl, 32); }
                set { BitControl = EntityFabric.SetBool(BitControl, 32, value); }
            }
            public bool Bit_Asynchr_MSG
            {
                get { return EntityFabric.GetBool(BitControl, 32); }
                set { BitControl = EntityFabric.SetBool(BitControl, 32, value); }
            }
            /// <summary>
            /// Bit_KorekceVm uses mask 64, the same bit as Bit_Rychly2Archiv.
            /// </summary>
            public bool Bit_KorekceVm
            {
                get { return EntityFabric.GetBool(BitControl, 64); }
                set { BitControl = EntityFabric.SetBool(BitControl, 64, value); }
            }

            public ZARIZENIPORT Bit_PORT
            {
                // The port and the slot share the bits under mask 24, so Bit_PORT and Bit_SLOT
                // read and write the same field.
                get { return (ZARIZENIPORT)EntityFabric.GetBit(BitControl, 24); }
                set { BitControl = (byte)EntityFabric.SetBit(BitControl, 24, (byte)value); }
            }
            public ZARIZENISLOT Bit_SLOT
            {
                get { return (ZARIZENISLOT)EntityFabric.GetBit(BitControl, 24); }
                set { BitControl = (byte)EntityFabric.SetBit(BitControl, 24, (byte)value); }
            }
            [XmlIgnore()]
            public byte BitControl;
            #endregion

            #region ModulInfo
            public EntityModul ModulInfo;
            #endregion ModulInfo

            #region RamModulu
            /// <summary>
            /// Paměť modulu
            /// </summary>
            public byte[] RamModulu;
            #endregion RamModulu

            #region PodporovanyVstup
            /// <summary>
            /// Analogová eeprom z tlakem
            /// Je právě použita i u 1x tlak a 2x tlak
            /// </summary>
            public PARAM.ANALOGEEPROMTLAK AnalogEepromTlak;

            /// <summary>
            /// Analogová EEPROM s tlakem i s teplotou
            /// </summary>
            public PARAM.ANALOGEEPROMTLAKTEPLOTA AnalogEepromTlakTeplota;

            /// <summary>
            /// Interní teplotní čidlo ELCOR 3
            /// </summary>
            public PARAM.FLASHTEPLOTYMELCOR2 AnalogFlashTeplota;

            /// <summary>
            /// Analogová flashka proudu 1
            /// </summary>
            public PARAM.FLASHPROUDMELCOR2 AnalogFlashProud1;

            /// <summary>
            /// Analogová flashka proudu 2
            /// </summary>
            public PARAM.FLASHPROUDMELCOR2 AnalogFlashProud2;
            /// <summary>
            /// Analogová flashka proudu 3
            /// </summary>
            public PARAM.FLASHPROUDMELCOR2 AnalogFlashProud3;
            /// <summary>
            /// Analogová flashka proudu 4
            /// </summary>
            public PARAM.FLASHPROUDMELCOR2 AnalogFlashProud4;
            /// <summary>
            /// Korekční počitadlo 1
            /// </summary>
            public PARAM.FLASHKOREKCEPLYNOMERU FlashKorekcniCitac1;
            /// <summary>
            /// Korekční počitadlo 2
            /// </summary>
            public PARAM.FLASHKOREKCEPLYNOMERU FlashKorekcniCitac2;

            public PARAM.FLASHTEPLOTALITEELCOR3 FlashTeplotaLiteELCOR3;

            public PARAM.FLASHBAROM FlashBaromTlak;
            /// <summary>
            /// SCR
            /// </summary>
            public PARAM.PARAM_SCR SCR;
            /// <summary>
            /// PARAM_GWF 1NAMUR
            /// </summary>
            public PARAM.PARAM_GWF Namur1;
            /// <summary>
            /// PARAM_GWF 2NAMUR
            /// </summary>
            public PARAM.PARAM_GWF Namur2;
            /// <summary>
            /// KLÁVESNICE
            /// </summary>
            public PARAM.KLAVESNICE Klavesnice;
            #endregion PodporovanyVstup
            #endregion

            public PARAM.MODULYINFO KonfiguraceModulu;

            public byte[] RamEncoder;
            /// <summary>
            /// Object data length
            /// </summary>
            [XmlIgnore()]
            public override ushort Delka { get; internal set; } = 7;
            // Device identity: its position among the devices, the index PoradiZarizeni gives.
            [XmlIgnore()] public int IDZ => OwnerTreeNodeStructure?.Parent?.Nodes.IndexOf(OwnerTreeNodeStructure) ?? -1;

            #region Default addresses of devices
            [XmlIgnore()]
            public byte DefaultAdresa
            {
                get
                {
                    if (Typ == TYP.HWOPTIONMELCOR2)
                    {
                        // If OwnerTreeStructure is null, the comparison with false fails and the
                        // address falls through to the dictionary lookup.
                        if(OwnerTreeStructure?.ConstParam.Umi_ELCOR3 == false)
                        {
                            return Constants.AdresyZarizeni[TYP.EXT1];
                        }
                    }
                    // Types missing from AdresyZarizeni get address 0.
                    return Constants.AdresyZarizeni.ContainsKey(Typ) ? Constants.AdresyZarizeni[Typ] : (byte)0;
                }
            }
            /// <summary>
            /// Výchozí port pro modul
            /// </summary>
            [XmlIgnore()]
            public ZARIZENIPORT DefaultPort
            {
                get
                {
                    // u původních eLCORů byla na východzí síť IB0 nebo AIO na port COM1
                    if (OwnerTreeStructure?.SystemData.Umi_ELCOR3 ?? false)
                    {
                        if (Attrib.JePodsystem)
                        {
                            return ZARIZENIPORT.IB1;
                        }
                        else if (Attrib.JePristroj || Enums.In<TYP>(Typ, TYP.AI_ELCOR3, TYP.AO_ELCOR3, TYP.PRISTROJOBECNY))
                        {
                            // COM1 is taken when AIO boards are in slot 1 or another device
                            // already sits on COM1, so the instrument moves to COM2.
                            if (OwnerTreeStructure.PocetDesekAIO_SLOT1 > 0 || OwnerTreeStructure.JeZarizeniNaCOM1)
                            {
                                return ZARIZENIPORT.COM2;
                            }
                            else
                            {
                                return ZARIZENIPORT.COM1;
                            }
                        }
                        else if (Attrib.KomunikujiciZarizeni && !Enums.In<TYP>(Typ, TYP.TLAKELGAS, TYP.TEPLOTAELGAS, TYP.ENCODER_SCR3, TYP.ENCODER_NAMUR3, TYP.EXT1, TYP.EXT2, TYP.TEPLOTA_4W, TYP.INDEXER, TYP.TMR, TYP.KOMBICIDLOELGAS))
                        {
                            if (OwnerTreeStructure.SystemData.Typ == TYP.SYSTEMLITEELCOR3 && Typ == TYP.SRM)
                            {
                                return ZARIZENIPORT.COM1;
                            }
                            else
                            {
                                return ZARIZENIPORT.IB1;
                            }
                        }
                    }
                    // This is the default for anything not matched above, and for every device
                    // when ELCOR3 support is off.
                    return ZARIZENIPORT.IB0;
                }
            }

            #endregion
            /// <summary>
            /// RAM skupina odpovidajici objektu, vychazi z nastaveni Bit_PORT
            /// </summary>
            [XmlIgnore()]
            public ID_Group Group
            {
                get
                {
                    ID_Group iGroup = ID_Group.ID_RAM;

                    // Without a tree the object keeps the plain ID_RAM group, as DefaultPort does.
                    if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                    {
                        // Port values not listed here keep the plain ID_RAM group.
                        switch (Bit_PORT)
                        {
                            case ZARIZENIPORT.IB0:
                                iGroup = ID_Group.ID_RAM_IB0;
                                break;
                            case ZARIZENIPORT.IB1:
                                iGroup = ID_Group.ID_RAM_IB1;
                                break;
                            case ZARIZENIPORT.COM1:
                                iGroup = ID_Group.ID_RAM_SLOT1;
                                break;
                            case ZARIZENIPORT.COM2:
                                iGroup = ID_Group.ID_RAM_SLOT2;
                                break;
                        }
                    }

                    return iGroup;
                }
            }

        }
    }
}
