/*
 * Works out a device record's default bus address and port, and the RAM group that goes with its
 * port. The address and group check the owner's ConstParam.Umi_ELCOR3 flag, but the port checks
 * SystemData.Umi_ELCOR3. Unless the flag applies, the address comes from the AdresyZarizeni table,
 * the port is IB0 and the group is ID_RAM.
 */
using System.Data.Common;

namespace Obvivo.Comms.Core.DataFabric
{
    partial class PARAM
    {
        public partial class ZARIZENIDATA : DISPLAYDATA
        {
            public byte DefaultAdresa
            {
                get { 
                    // Only when an owner exists and its ConstParam.Umi_ELCOR3 is false does an
                    // HWOPTIONMELCOR2 device borrow the EXT1 address. A type with no entry in
                    // AdresyZarizeni yields 0 instead of throwing.
                    return 
                        (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 == false && Typ == Enums.TYP.HWOPTIONMELCOR2) ? Constants.AdresyZarizeni[Enums.TYP.EXT1] :
                        Constants.AdresyZarizeni.ContainsKey(Typ) ? Constants.AdresyZarizeni[Typ] : (byte)0;
                }
            }
            public Enums.ZARIZENIPORT DefaultPort
            {
                get
                {
                    // With no owner this is not true, so the device gets IB0.
                    if (OwnerTreeStructure?.SystemData.Umi_ELCOR3 == true)
                    {
                        // The order of checks decides ties: a subsystem gets IB1 before any
                        // instrument test. Instruments and the AI_ELCOR3, AO_ELCOR3 and
                        // PRISTROJOBECNY types go to COM2 when slot 1 holds AIO cards or COM1 is
                        // already used, else COM1. Other communicating devices get IB1, except SRM
                        // on a SYSTEMLITEELCOR3 system, which gets COM1.
                        if (Attrib.JePodsystem) return Enums.ZARIZENIPORT.IB1;
                        else
                            if (Attrib.JePristroj || Enums.In<Enums.TYP>(Typ, Enums.TYP.AI_ELCOR3, Enums.TYP.AO_ELCOR3, Enums.TYP.PRISTROJOBECNY))
                            return OwnerTreeStructure.PocetDesekAIO_SLOT1 > 0 || OwnerTreeStructure.JeZarizeniNaCOM1 ? Enums.ZARIZENIPORT.COM2 : Enums.ZARIZENIPORT.COM1;
                        else
                            if (Attrib.KomunikujiciZarizeni && !Enums.In<Enums.TYP>(Typ,
                                                                                    Enums.TYP.TLAKELGAS,
                                                                                    Enums.TYP.TEPLOTAELGAS,
                                                                                    Enums.TYP.ENCODER_SCR3,
                                                                                    Enums.TYP.ENCODER_NAMUR3,
                                                                                    Enums.TYP.EXT1,
                                                                                    Enums.TYP.EXT2,
                                                                                    Enums.TYP.TEPLOTA_4W,
                                                                                    Enums.TYP.INDEXER,
                                                                                    Enums.TYP.TMR,
                                                                                    Enums.TYP.KOMBICIDLOELGAS))
                            return OwnerTreeStructure.SystemData.Typ == Enums.TYP.SYSTEMLITEELCOR3 && Typ == Enums.TYP.SRM ? Enums.ZARIZENIPORT.COM1 : Enums.ZARIZENIPORT.IB1;
                    }
                    // Also reached on ELCOR3 systems by communicating devices of the excluded
                    // types, such as EXT1, when they are neither subsystems nor instruments.
                    return Enums.ZARIZENIPORT.IB0;
                }
            }
            public Enums.ID_Group Group
            {
                get
                {
                    Enums.ID_Group result = Enums.ID_Group.ID_RAM;
                    // A missing OwnerTreeStructure keeps the default ID_RAM group, like the two
                    // properties above.
                    if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 == true)
                    {
                        // Reads the stored Bit_PORT, not DefaultPort, so the group follows the
                        // port actually set. Any port outside these four cases keeps ID_RAM.
                        switch (this.Bit_PORT)
                        {
                            case Enums.ZARIZENIPORT.IB0: 
                                result = Enums.ID_Group.ID_RAM_IB0; 
                                break;
                            case Enums.ZARIZENIPORT.IB1:
                                result = Enums.ID_Group.ID_RAM_IB1;
                                break;
                            case Enums.ZARIZENIPORT.COM1:
                                result = Enums.ID_Group.ID_RAM_SLOT1;
                                break;
                            case Enums.ZARIZENIPORT.COM2:
                                result = Enums.ID_Group.ID_RAM_SLOT2;
                                break;
                        }
                    }
                    return result;
                }
            }
        }
    }
}
