/*
 * Rebuilds each device's module parameters from the device's type and the quantities stored under
 * it. For each device from ListOfZarizeni(null) that has module info, the method works in three
 * steps. It clears the module's channels, applies settings that depend only on the device type,
 * and then walks the device's quantities. For each quantity it sets bits and fields chosen by the
 * pair of quantity type and device type. The module object is cast to a different PARAM class per
 * device type, so the device type and the module's runtime class must agree. Many module-wide
 * fields are overwritten by each matching quantity, and some checks read values that earlier
 * channels wrote, so results depend on enumeration order. The input occupancy table Obsazeni is
 * read along the way. A final step raises short measuring periods on some NAMUR3 modules and
 * writes the raised period back into the device data.
 */
using System;
using System.Text;


namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        #region TreeStructure
        public partial class TreeStructure
        {
            /// <summary>
            /// Kompletne prekopiruje nastaveni kanalu v modulu a jeho ZARIZENIDATA tak, jak bude zadavano do modulu
            /// </summary>
            public void RebuildModule()
            {
                // Holds the device's attribute limits (PocetImpVstup, PocetVstupuWiegandVF,
                // PocetVstupuNamurVF, ImpVystupOd). The quantity loop uses them to decide which
                // input indexes get direction, VF and pulse-time settings. It is reassigned for
                // every device.
                VLASTNOSTIZARIZENI att;
                // Recomputed for every device, before the null-module skip, as the AND of the two
                // attribute flags. In the quantity loop a true value gives the device the same
                // PARAMZarizeni bit setup as DIO8, whatever its actual type.
                bool HW = false;
                Enums.TYP vTypPriprav;

                // Each device is handled on its own. Its module is rebuilt in full before the next
                // device is read.
                foreach (var zarizeni in ListOfZarizeni(null))
                {
                    var modul = zarizeni.ModulInfo;
                    att = zarizeni.AttribZarizeni;

                    HW = zarizeni.Attrib.HardwarePristroje && zarizeni.Attrib.KomunikujiciZarizeni;

                    // A device without module info is skipped completely, including the 60-second
                    // period correction at the end of the loop body.
                    if (modul == null)
                        continue;

                    // All later steps build on the module as ClearKanaly leaves it. Most settings
                    // are added with |= or only ever set one way, so this call must come before
                    // both switches or earlier bits would carry over.
                    modul.ClearKanaly();

                    vTypPriprav = zarizeni.Typ;

                    // Device-level setup. Every cast of modul below assumes the module's runtime
                    // class matches the device type; an explicit cast to an unrelated class throws
                    // InvalidCastException.
                    switch (vTypPriprav)
                    {
                        // DIO8 gets a fixed wake-period value and no other device-level setup; its
                        // channel bits come from the quantity loop.
                        case Enums.TYP.DIO8:
                            ((PARAMZarizeni)modul).PeriodaProbouzeni = 0xFF;
                            break;

                        // ENCODER_SCR copies the device's smallest period in seconds into the
                        // module's SCR measuring period.
                        case Enums.TYP.ENCODER_SCR:
                            ((PARAMSCR)modul).PeriodaMereniSCRSekund = zarizeni.NejmensiPeriodaSekund;
                            break;

                        case Enums.TYP.ENCODER_NAMUR3:
                            // This call is made for ENCODER_NAMUR3, ENCODER_SCR3, INDEXER, EXT1,
                            // AI_ELCOR3, SRM and TMR. The quantity loop reads Obsazeni for those
                            // same device types, so the call must stay ahead of that loop.
                            ZjistiObsazeniVstupu(zarizeni);
                            ((PARAMSCRNAMUR3)modul).PeriodaMereniSCR = zarizeni.NejmensiPeriodaSekund;
                            ((PARAMSCRNAMUR3)modul).DobaSyncronizaceSCR = 1;
                            break;

                        // ENCODER_SCR3 copies the measuring period and the two message/correction
                        // bits to the module, then derives the sync time from the
                        // asynchronous-message bit.
                        case Enums.TYP.ENCODER_SCR3:
                            // As for NAMUR3, input occupancy is gathered before the quantity loop,
                            // which reads Obsazeni for this type when it handles flow quantities.
                            ZjistiObsazeniVstupu(zarizeni);
                            ((PARAMSCRNAMUR3)modul).PeriodaMereniSCR = zarizeni.NejmensiPeriodaSekund;
                            ((PARAMSCRNAMUR3)modul).SCR_Asynchr_MSG = zarizeni.Bit_Asynchr_MSG;
                            ((PARAMSCRNAMUR3)modul).SCR_KorekceVm = zarizeni.Bit_KorekceVm;
                            ((PARAMSCRNAMUR3)modul).DobaSyncronizaceSCRSekund = (ushort)(zarizeni.Bit_Asynchr_MSG ? 30 : 5);
                            break;

                        // INDEXER has no device-level field to set; it only needs the occupancy
                        // data that its flow quantities read later.
                        case Enums.TYP.INDEXER:
                            ZjistiObsazeniVstupu(zarizeni);
                            break;

                        // Ten device types share one PARAMZarizeni setup: input configuration,
                        // wake period and measuring period.
                        case Enums.TYP.HWELCOR2:
                        case Enums.TYP.HWDATCOM2:
                        case Enums.TYP.HWDATCOMAMR2:
                        case Enums.TYP.HWMELCOR2:
                        case Enums.TYP.HWOPTIONMELCOR2:
                        case Enums.TYP.HWDATCOMAMR3:
                        case Enums.TYP.HWMAXELCOR2:
                        case Enums.TYP.HWNANOELCOR:
                        case Enums.TYP.HWOPTION2:
                        case Enums.TYP.ENCODER_NAMUR:
                            {
                                PARAMZarizeni pm = (PARAMZarizeni)modul;
                                // ORing with 0x0f sets bits 0–3, so inputs 0–3 start configured.
                                // For example, a DIKonfig of 0x30 becomes 0x3F. A BINSTAV quantity
                                // later clears its own bit again, and counters and flows set
                                // theirs, so the final value depends on which quantities exist.
                                byte dikonfig = (byte)(pm.DIKonfig | 0x0f); //pokud je na MELCORu pripojeny vstup, musi mit HW napajeni vstupni logiky
                                pm.DIKonfig = dikonfig;
                                ((PARAMZarizeni)modul).PeriodaProbouzeniSekund = SystemData.NejmensiPeriodaSekund;
                                ((PARAMZarizeni)modul).PeriodaMereniSekund = zarizeni.NejmensiPeriodaSekund;
                                // Only HWDATCOMAMR3 with the network-power flag gets bit 0 of
                                // PracovniRezim set. The other bits of that field are left as they
                                // are.
                                if ((zarizeni.Typ == Enums.TYP.HWDATCOMAMR3) && ConstParam.SitoveNapajeniAMR3) ((PARAMDATCOMAMR2)modul).PracovniRezim |= 1;
                            }
                            break;

                        //----------------- kvaliflowmetr pripravsy s desce EXT1
                        case Enums.TYP.EXT1:
                        // These board types need only the occupancy call here. All their channel
                        // data is written per quantity below.
                        case Enums.TYP.AI_ELCOR3:
                        case Enums.TYP.AO_ELCOR3:
                        case Enums.TYP.SRM:
                        case Enums.TYP.TMR:
                            ZjistiObsazeniVstupu(zarizeni);
                            break;

                        //------------------------pripravsy z AI7,AI7A desky
                        case Enums.TYP.AI7:
                        // AI7 and AI7A get no device-level setup. Each of their channels is filled
                        // in later from its own ANALOG quantity.
                        case Enums.TYP.AI7A:
                            break;

                        // Any other device type gets no device-level setup and goes straight to
                        // the quantity loop.
                        default:
                            break;
                    }

                    // Takes only quantities with a positive ElementID and a non-null owner
                    // structure. VstupHW serves both as an array index and as a bit position. In
                    // the byte masks an index of 8 or more casts to (byte)0, so no bit is set.
                    foreach (VELICINADATA vel in zarizeni.OwnerTreeNodeStructure.ListOfAll((OBJEKTDATA v) => (v is VELICINADATA) && v.ElementID > 0 && v.OwnerTreeNodeStructure != null))
                    {
                        // Each case runs a chain of independent ifs on the device type, not an
                        // else-chain. More than one block can therefore apply to one quantity, and
                        // later blocks may overwrite what earlier ones wrote.
                        switch (vel.Typ)
                        {
                            //------------------------------------------------------------------- analogove vstupy
                            case Enums.TYP.ANALOG:
                                {
                                    // Sets up the AI7 channel. The channel type is masked to its
                                    // low 4 bits (0x23 gives 3), the gain correction is reset to
                                    // 1, the offset to 0, and the input is marked as measured.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.AI7, Enums.TYP.AI7A))
                                    {
                                        ((PARAMAI7)modul).ParamAI[vel.VstupHW].TypKanalu = (ushort)(((ANALOGDATA)vel).TypKanalu & 15);
                                        ((PARAMAI7)modul).ParamAI[vel.VstupHW].KorekceZesileni = 1f;
                                        ((PARAMAI7)modul).ParamAI[vel.VstupHW].KorekceOfset = 0f;
                                        ((PARAMAI7)modul).JeMeren[vel.VstupHW] = true;
                                    }

                                    // Inputs 0 and 1 map to every second bit: input 0 sets 0x01
                                    // and input 1 sets 0x04.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWOPTIONMELCOR2, Enums.TYP.HWOPTION2) && (vel.VstupHW == 0 || vel.VstupHW == 1))
                                        ((PARAMZarizeni)modul).AnalogKonfig |= (byte)(1 << (vel.VstupHW * 2));

                                    // Only the two OPTION types use inputs 2 and 3, shifted by
                                    // one: input 2 sets 0x08 and input 3 sets 0x10.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.HWOPTIONMELCOR2, Enums.TYP.HWOPTION2) && (vel.VstupHW == 2 || vel.VstupHW == 3))
                                        ((PARAMZarizeni)modul).AnalogKonfig |= (byte)(1 << (vel.VstupHW + 1));

                                    // Input 5 sets 0x20 on these three types. Input 4 gets no
                                    // AnalogKonfig bit on any type.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR) && vel.VstupHW == 5)
                                        ((PARAMZarizeni)modul).AnalogKonfig |= (byte)(1 << vel.VstupHW);

                                    // For these boards the analog input only gets TypVstupu 1. No
                                    // scaling is written here.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.EXT1, Enums.TYP.AI_ELCOR3, Enums.TYP.SRM))
                                        ((PARAM_EXT1)modul).Kanal_AI[vel.VstupHW].TypVstupu = 1;
                                    break;
                                }

                            //------------------------------------------------------------------- analogove vystupy
                            case Enums.TYP.ANALOGVYSTUP:
                                {
                                    // The Direction bit depends on Bit_VystupPovolen2, while the
                                    // ProudVystup bit is always set for the output. For example,
                                    // VstupHW 2 sets 0x04 in ProudVystup.
                                    if (zarizeni.Typ == Enums.TYP.DIO8 || HW)
                                    {
                                        if (((ANALOGDATA)vel).Bit_VystupPovolen2)
                                            ((PARAMZarizeni)modul).Direction |= (byte)(1 << vel.VstupHW);
                                        ((PARAMZarizeni)modul).ProudVystup |= (byte)(1 << vel.VstupHW);
                                    }

                                    // AO_ELCOR3 and SRM mark the AO channel as used. KlidovyStav
                                    // is set only when the default flag is on and is never reset
                                    // here.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.AO_ELCOR3, Enums.TYP.SRM))
                                    {
                                        ((PARAM_EXT1)modul).Kanal_AO[vel.VstupHW].TypVystupu = 1;
                                        if (((ANALOGDATA)vel).Bit_DefaultJeFFFF)
                                            ((PARAM_EXT1)modul).Kanal_AO[vel.VstupHW].KlidovyStav = 1;
                                    }
                                    break;
                                }

                            //------------------------------------------------------------------- binarni vstupy
                            case Enums.TYP.BINSTAV:
                                {
                                    // Clears the input's DIKonfig bit. For VstupHW 3 the mask is
                                    // 0xff - 8 = 0xF7, which removes the bit set by the 0x0f
                                    // default. The active-level bit is set when active, and the
                                    // Namur bit only for VF inputs 0–3.
                                    if (zarizeni.Typ == Enums.TYP.DIO8 || HW)
                                    {
                                        ((PARAMZarizeni)modul).DIKonfig &= (byte)(0xff - (1 << vel.VstupHW));
                                        if (vel.Bit_Aktivni)
                                            ((PARAMZarizeni)modul).BI_AktivniUroven |= (byte)(1 << vel.VstupHW);
                                        if (vel.Bit_VFVstup && (vel.VstupHW < 4))
                                            ((PARAMZarizeni)modul).DIImpKonfig_Namur |= (byte)(1 << vel.VstupHW);
                                    }

                                    // A binary quantity on input 0 of a NAMUR3 device sets the SCR
                                    // encoder type to INDEXER. A counter or flow enumerated later
                                    // on the same device overwrites that type.
                                    if (zarizeni.Typ == Enums.TYP.ENCODER_NAMUR3)
                                    {
                                        if (vel.VstupHW == 0)
                                        {
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = Enums.TYPENKODERU.INDEXER;
                                            if (vel.Bit_Aktivni)
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni = true;
                                        }
                                    }

                                    // On TMR, input 0 drives the first SCR field set and input 1
                                    // the second set (fields ending in 2). Other inputs change
                                    // nothing here.
                                    if (zarizeni.Typ == Enums.TYP.TMR)
                                    {
                                        if (vel.VstupHW == 0)
                                        {
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
                                            if (vel.Bit_Aktivni)
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni = true;
                                        }
                                        if (vel.VstupHW == 1)
                                        {
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR2 = Enums.TYPENKODERU.GWF_SCR;
                                            if (vel.Bit_Aktivni)
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni2 = true;
                                        }
                                    }

                                    // Bit_Aktivni is ORed in, so once any quantity on the channel
                                    // is active the flag stays true for the rest of the rebuild.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.EXT1, Enums.TYP.AI_ELCOR3, Enums.TYP.SRM)) //pripravs s elcorem EXT1
                                    {
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 1;
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Bit_Aktivni |= vel.Bit_Aktivni;
                                    }
                                    break;
                                }


                            //-------------------------------------------------------------- binarni vystupy
                            case Enums.TYP.BINARVYSTUP:
                                {
                                    // The Direction bit is set only when the output is enabled.
                                    // Nothing else is configured for binary outputs on these
                                    // modules.
                                    if (zarizeni.Typ == Enums.TYP.DIO8 || HW)
                                        if (((BINARDATA)vel).Bit_VystupPovolen)
                                            ((PARAMZarizeni)modul).Direction |= (byte)(1 << vel.VstupHW);

                                    // On SRM a binary output is channel type 1; impulse outputs on
                                    // the same board use type 2.
                                    if (zarizeni.Typ == Enums.TYP.SRM)
                                    {
                                        ((PARAM_EXT1)modul).Kanal_DO[vel.VstupHW].TypVystupu = 1;
                                        ((PARAM_EXT1)modul).Kanal_DO[vel.VstupHW].Bit_Aktivni |= vel.Bit_Aktivni;
                                    }

                                    break;
                                }

                            //--------------------------------------------------------------- cisla
                            case Enums.TYP.CITAC:
                            case Enums.TYP.CITACDOUBLE:
                                {
                                    // Each counter on these modules sets its own DIKonfig bit, for
                                    // example input 1 sets 0x02.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.DIO8, Enums.TYP.ENCODER_NAMUR) || HW)
                                    {
                                        ((PARAMZarizeni)modul).DIKonfig |= (byte)(1 << vel.VstupHW);

                                        // Only even inputs below PocetImpVstup, not VF, with the
                                        // direction flag take this path. For input 2, IMP_INF_Smer
                                        // gets 0x04 and DIKonfig gets 2<<2 = 0x08. That is the bit
                                        // of neighbour input 3, so inputs 2 and 3 are set up as a
                                        // pair.
                                        if (!vel.Bit_VFVstup && (vel.VstupHW % 2 == 0) && (vel.VstupHW < att.PocetImpVstup) && vel.Bit_SmerWiegand)
                                        {
                                            ((PARAMZarizeni)modul).IMP_INF_Smer |= (byte)(1 << vel.VstupHW);
                                            ((PARAMZarizeni)modul).DIKonfig |= (byte)(2 << vel.VstupHW);
                                        }

                                        // For VF inputs the base digit is split into an integer
                                        // constant and a scaled remainder. A digit of 2.5 gives
                                        // KonstantaVF 2 and PretoceniVF 1e9·2.5/2 = 1 250 000 000,
                                        // while a whole digit such as 4 gives exactly 1e9, the
                                        // same as the non-VF default. For any digit of 1 or more
                                        // the ratio stays below 2, so the value fits a uint.
                                        if (vel.Bit_VFVstup)
                                        {
                                            // The SF bit is set only for Wiegand-direction inputs
                                            // within the Wiegand VF input count.
                                            if (vel.Bit_SmerWiegand && (vel.VstupHW < att.PocetVstupuWiegandVF))
                                                ((PARAMZarizeni)modul).SFImpVstup |= (byte)(1 << vel.VstupHW);
                                            // The Namur bit is set only for plain VF inputs within
                                            // the Namur VF input count. An input beyond both
                                            // limits gets neither bit but still receives the
                                            // constants.
                                            if (!vel.Bit_SmerWiegand && (vel.VstupHW < att.PocetVstupuNamurVF))
                                                ((PARAMZarizeni)modul).DIImpKonfig_Namur |= (byte)(1 << vel.VstupHW);
                                            ((PARAMZarizeni)modul).KonstantaVFPretoceni[vel.VstupHW].KonstantaVF = (ushort)System.Math.Floor(((CITACDATA)vel).DigitZakladni);
                                            ((PARAMZarizeni)modul).KonstantaVFPretoceni[vel.VstupHW].PretoceniVF = (uint)(1e9 * ((CITACDATA)vel).DigitZakladni / System.Math.Floor(((CITACDATA)vel).DigitZakladni));
                                        }
                                        else
                                            ((PARAMZarizeni)modul).KonstantaVFPretoceni[vel.VstupHW].PretoceniVF = 1000000000;//maximalni hodnota delitele - samozrejme provede se slevu na datovem typu - vzdy od zadaneho mensi jen cele mocniny 10, ktere se vejdou do datoveho typu

                                        ((PARAMZarizeni)modul).TypEncoderu = ((CITACDATA)vel).TypEncoderu;
                                        // TypEncoderu is a single module-wide field written for
                                        // every counter, so the last counter enumerated decides
                                        // it. Only counters with a positive type set their Encoder
                                        // bit and overwrite the shared encoder measuring period.
                                        if (((CITACDATA)vel).TypEncoderu > 0)
                                        {
                                            ((PARAMZarizeni)modul).Encoder |= (byte)(1 << vel.VstupHW);
                                            ((PARAMZarizeni)modul).PeriodaMereniEncoderuSekund = ((CITACDATA)vel).PeriodaMereniSekund;
                                        }
                                    }
                                    // NastaveniLPF example: MaxPrutok 7200 and digit 10 give
                                    // 72000/3600 = 20, and adding 0.5 gives 20.5, which truncates
                                    // to 20. Adding 0.5 before truncating rounds to nearest for
                                    // non-negative values. BezKorekce is 1 when the device's
                                    // Bit_Nepocitat is set and 0 otherwise.
                                    if (zarizeni.Typ == Enums.TYP.ENCODER_HF)
                                    {
                                        ((PARAM_HF)modul).NastaveniLPF = (ushort)(((CITACDATA)vel).MaxPrutok * ((CITACDATA)vel).DigitZakladni / 3600 + 0.5);//Prepocet v hodinach na sekundy - maximalni prutok je v l/h
                                        ((PARAM_HF)modul).KonstantaVstupnihoCitace = ((CITACDATA)vel).DigitZakladni;
                                        ((PARAM_HF)modul).PretoceniVstupnihoCitace = ((CITACDATA)vel).Pretoceni;

                                        ((PARAM_HF)modul).BezKorekce = (ushort)(zarizeni.Bit_Nepocitat ? 1 : 0);
                                    }
                                    if (zarizeni.Typ == Enums.TYP.INDEXER)
                                    {
                                        // When Umi_ELCOR3 is set, Pretoceni is treated as a power
                                        // of ten (6 becomes 1 000 000); otherwise it is used as it
                                        // stands.
                                        double pretoceni = ((CITACDATA)vel).Pretoceni;
                                        if (ConstParam.Umi_ELCOR3)
                                            pretoceni = System.Math.Pow(10, pretoceni);
                                        // Input 0 fills the first field set. Every other input
                                        // index fills the second set, so counters on inputs 1, 2
                                        // and above all write the same fields, and the last one
                                        // wins.
                                        if (vel.VstupHW == 0)
                                        {
                                            // With UmiCitaceDouble the digit and the wrap value
                                            // are sent separately. Without it the constant is
                                            // forced to 1 and the digit is folded into the wrap
                                            // value: a wrap of 1e6 with digit 0.1 gives 100 000.
                                            if (ConstParam.UmiCitaceDouble)
                                            {
                                                ((PARAMSCRNAMUR3)modul).KonstantaVF = ((CITACDATA)vel).DigitZakladni;
                                                ((PARAMSCRNAMUR3)modul).PretoceniVF = pretoceni;
                                            }
                                            else
                                            {
                                                ((PARAMSCRNAMUR3)modul).KonstantaVF = 1;
                                                ((PARAMSCRNAMUR3)modul).PretoceniVF = pretoceni * ((CITACDATA)vel).DigitZakladni;
                                            }

                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
                                            ((PARAMSCRNAMUR3)modul).Indexer_RozlisujeSmer = vel.Bit_SmerWiegand || ((CITACDATA)vel).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD;
                                            ((PARAMSCRNAMUR3)modul).Indexer_JenKladne = (((CITACDATA)vel).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
                                            ((PARAMSCRNAMUR3)modul).Indexer_ZaloznyRezim = ConstParam.oem == Enums.OEM_Version.PAKISTAN_SETUP;
                                        }
                                        else
                                        {
                                            // The second channel follows the same rule as the
                                            // first. Its direction flag comes only from
                                            // Bit_SmerWiegand and its positive-only flag is always
                                            // false, so INDEXER_FORWARD has no effect here.
                                            if (ConstParam.UmiCitaceDouble)
                                            {
                                                ((PARAMSCRNAMUR3)modul).KonstantaVF2 = ((CITACDATA)vel).DigitZakladni;
                                                ((PARAMSCRNAMUR3)modul).PretoceniVF2 = pretoceni;
                                            }
                                            else
                                            {
                                                ((PARAMSCRNAMUR3)modul).KonstantaVF2 = 1;
                                                ((PARAMSCRNAMUR3)modul).PretoceniVF2 = pretoceni * ((CITACDATA)vel).DigitZakladni;
                                            }
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR2 = Enums.TYPENKODERU.GWF_SCR;
                                            ((PARAMSCRNAMUR3)modul).Indexer_RozlisujeSmer2 = vel.Bit_SmerWiegand;
                                            ((PARAMSCRNAMUR3)modul).Indexer_JenKladne2 = false;
                                            ((PARAMSCRNAMUR3)modul).Indexer_ZaloznyRezim2 = ConstParam.oem == Enums.OEM_Version.PAKISTAN_SETUP;
                                        }
                                    }

                                    // On NAMUR3 the wrap value is always 10 to the power Pretoceni
                                    // (5 gives 100 000) and the decimals are copied. The encoder
                                    // type starts as INDEXER and the checks below may replace it.
                                    if (zarizeni.Typ == Enums.TYP.ENCODER_NAMUR3)
                                    {
                                        ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = Enums.TYPENKODERU.INDEXER;
                                        ((PARAMSCRNAMUR3)modul).KonstantaVF = ((CITACDATA)vel).DigitZakladni;
                                        ((PARAMSCRNAMUR3)modul).PretoceniVF = System.Math.Pow(10, ((CITACDATA)vel).Pretoceni);
                                        ((PARAMSCRNAMUR3)modul).DesetinySCR = ((CITACDATA)vel).Desetiny;
                                        // The firmware version is compared as a number, so 1.12
                                        // and above switch a type-0 counter to INDEXER_FORWARD.
                                        if (((CITACDATA)vel).TypEncoderu == 0 && ((PARAMSCRNAMUR3)modul).iVerzeSW >= 1.12)//0 je encoder namur
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = Enums.TYPENKODERU.INDEXER_FORWARD;


                                        // This block and the next one are complementary. This one
                                        // runs when TypEncoderu is 0 and the input is not VF, the
                                        // next one in every other case, so each counter goes
                                        // through exactly one of them.
                                        if ((((CITACDATA)vel).TypEncoderu == 0) && !vel.Bit_VFVstup)//nasazeni namurskeho vcerena korekce
                                        {
                                            // SCR_Aktivni is only ever set to true here, never
                                            // reset. Any counter that passes either pairing check
                                            // turns it on for the whole module.
                                            if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni = true;
                                            // SCR_Binar_Vc is cleared when no paired counter is
                                            // found and is never set back to true in this method.
                                            if (!ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Binar_Vc = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                        }

                                        // For encoder or VF counters the type becomes HF for VF
                                        // inputs and NAMUR otherwise, replacing the INDEXER or
                                        // INDEXER_FORWARD chosen above. GWF_SCR counters skip the
                                        // pairing updates.
                                        if ((((CITACDATA)vel).TypEncoderu != 0) || vel.Bit_VFVstup)
                                        {
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = vel.Bit_VFVstup ? Enums.TYPENKODERU.HF : Enums.TYPENKODERU.NAMUR;

                                            if (((CITACDATA)vel).TypEncoderu != Enums.TYPENKODERU.GWF_SCR)
                                            {
                                                if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                    ((PARAMSCRNAMUR3)modul).SCR_Aktivni = true;
                                                if (!ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                    ((PARAMSCRNAMUR3)modul).SCR_Binar_Vc = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                            }
                                        }
                                    }
                                    // ENCODER_SCR resets the type to NENI and switches to GWF_SCR
                                    // only for encoder or VF counters. With several counters, the
                                    // last one decides.
                                    if (zarizeni.Typ == Enums.TYP.ENCODER_SCR)
                                    {
                                        ((PARAMSCR)modul).TypEncoderuSCR = Enums.TYPENKODERU.NENI;
                                        if (((CITACDATA)vel).TypEncoderu != 0 || vel.Bit_VFVstup)
                                            ((PARAMSCR)modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
                                    }

                                    // ENCODER_SCR3 applies the same NENI/GWF_SCR rule and also
                                    // copies the counter's decimals.
                                    if (zarizeni.Typ == Enums.TYP.ENCODER_SCR3)
                                    {
                                        ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = Enums.TYPENKODERU.NENI;
                                        ((PARAMSCRNAMUR3)modul).DesetinySCR = ((CITACDATA)vel).Desetiny;
                                        if (((CITACDATA)vel).TypEncoderu != 0 || vel.Bit_VFVstup)
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
                                        // If the type is still 0 at this point and the firmware is
                                        // 1.31 or newer, HF_DESKA replaces it. Older firmware
                                        // keeps 0.
                                        if (((((PARAMSCRNAMUR3)modul).TypEncoderuSCR == 0) && (((PARAMSCRNAMUR3)modul).iVerzeSW >= 1.31)))//1.31 je verze, od ktere se resi dlouhe impulsy
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = Enums.TYPENKODERU.HF_DESKA;
                                    }

                                    // The TMR encoder type is 2 + direction + 2·VF: neither flag
                                    // gives 2, direction only gives 3, VF only gives 4 and both
                                    // give 5. Input 0 writes the first field set.
                                    if (zarizeni.Typ == Enums.TYP.TMR)
                                    {
                                        if (vel.VstupHW == 0)
                                        {
                                            ((PARAMSCRNAMUR3)modul).KonstantaVF = ((CITACDATA)vel).DigitZakladni;
                                            ((PARAMSCRNAMUR3)modul).PretoceniVF = System.Math.Pow(10, ((CITACDATA)vel).Pretoceni);
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = (Enums.TYPENKODERU)(2 + (vel.Bit_SmerWiegand ? 1 : 0) + (vel.Bit_VFVstup ? 2 : 0));
                                            // The pairing checks here act on the first SCR channel
                                            // with the same one-way rules as on NAMUR3.
                                            if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni = true;
                                            if (!ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Binar_Vc = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                        }
                                        // Input 1 writes the second field set (suffix 2) with the
                                        // same formula and pairing rules.
                                        if (vel.VstupHW == 1)
                                        {
                                            ((PARAMSCRNAMUR3)modul).KonstantaVF2 = ((CITACDATA)vel).DigitZakladni;
                                            ((PARAMSCRNAMUR3)modul).PretoceniVF2 = System.Math.Pow(10, ((CITACDATA)vel).Pretoceni);
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR2 = (Enums.TYPENKODERU)(2 + (vel.Bit_SmerWiegand ? 1 : 0) + (vel.Bit_VFVstup ? 2 : 0));
                                            if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni2 = true;
                                            if (!ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Binar_Vc2 = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                        }
                                    }

                                    //-------------------- kvalilowmetr citace z desky EXT1 a z  AI_ELCOR3 desky a srm a TMR
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.EXT1, Enums.TYP.AI_ELCOR3, Enums.TYP.SRM))
                                    {
                                        // EXT1 first gets the digit and 10^Pretoceni. On firmware
                                        // 1.23 or newer a type-0 counter sets TypVstupu to 7,
                                        // replacing the 1 a BINSTAV quantity on the same channel
                                        // may have written.
                                        if (zarizeni.Typ == Enums.TYP.EXT1)
                                        {
                                            ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Digit = ((CITACDATA)vel).DigitZakladni;
                                            ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Pretoceni = System.Math.Pow(10, ((CITACDATA)vel).Pretoceni);
                                            if (((CITACDATA)vel).TypEncoderu == 0 && ((PARAM_EXT1)modul).iVerzeSW >= 1.23) //namur encoder
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 7;  //namur_vstup_s_fyzickou_vnubi 
                                        }



                                        // This condition and the one on the next block are exact
                                        // negations of each other within this EXT1/AI_ELCOR3/SRM
                                        // block. AI_ELCOR3 and SRM always take the second path,
                                        // and each counter takes exactly one of the two.
                                        if ((zarizeni.Typ == Enums.TYP.EXT1) && ((((CITACDATA)vel).TypEncoderu == 0) && (!vel.Bit_VFVstup && (vel.VstupHW < 2)))) //v pripade, ze se jedna o citac na EXT ( nebo HW elcor3 desce) a je namur vcerena korekce
                                        {
                                            // Binar_Qc is only ever set true on this path, when a
                                            // paired flow or counter exists.
                                            if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Qc = true;
                                            if (!ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Vc = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                        }

                                        // Every counter on this path has its digit and
                                        // 10^Pretoceni written again at the end. EXT1 therefore
                                        // ends with the same values as above, and AI_ELCOR3 and
                                        // SRM receive them only here.
                                        if ((zarizeni.Typ != Enums.TYP.EXT1) || (((((CITACDATA)vel).TypEncoderu != 0) || vel.Bit_VFVstup) || !(vel.VstupHW < 2)))
                                        {

                                            // For counters without an encoder, TypVstupu comes
                                            // from the two flags: neither gives 2, direction gives
                                            // 3, VF gives 4, and both give 5.
                                            if (((CITACDATA)vel).TypEncoderu == Enums.TYPENKODERU.NENI)
                                            {
                                                if (!vel.Bit_VFVstup && !vel.Bit_SmerWiegand)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 2;
                                                if (!vel.Bit_VFVstup && vel.Bit_SmerWiegand)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 3;
                                                if (vel.Bit_VFVstup && !vel.Bit_SmerWiegand)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 4;
                                                if (vel.Bit_VFVstup && vel.Bit_SmerWiegand)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 5;
                                            }

                                            // GWF_SCR counters get type 6, Vlastnosti 2 and their
                                            // own per-channel measuring period.
                                            if (((CITACDATA)vel).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
                                            {
                                                ((PARAM_EXT1)modul).PeriodaMereniDI[vel.VstupHW] = ((CITACDATA)vel).PeriodaMereniSekund;
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 6;  //scr_vstup_s_fyzickou_vnubi                            
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Vlastnosti = 2; //synchronni vstup

                                                // Channels 0 and 1 form a pair. When both are type 6
                                                // and the partner already has bit 2, this channel's
                                                // Vlastnosti becomes 4. The result depends on order:
                                                // if the first channel processed does not yet see
                                                // its partner at type 6, it keeps 2, and the second
                                                // one processed then gets 4.
                                                if (((vel.VstupHW == 0 && ((((PARAM_EXT1)modul).Kanal_DI[1].Vlastnosti & 2) > 0))
                                                    || (vel.VstupHW == 1 && ((((PARAM_EXT1)modul).Kanal_DI[0].Vlastnosti & 2) > 0)))
                                                    && (((PARAM_EXT1)modul).Kanal_DI[0].TypVstupu == 6) && (((PARAM_EXT1)modul).Kanal_DI[1].TypVstupu == 6))                   //pokud je typ vstupu SCR (6) a je to mereni SCR impulsu v protifazi, tak je to binarni vstup shodny s prvnim a druhym
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Vlastnosti = 4;//stavova informace diky mereni v protifazi
                                            }
                                            else
                                            {
                                                // Non-GWF counters set Binar_Qc when paired.
                                                // Binar_Vc is cleared only on EXT1 channels 0 and 1,
                                                // which on this path means encoder or VF counters
                                                // there.
                                                if ((ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))) //resi pro EXT1 i AI_ELCOR3 
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Qc = true;
                                                if ((!ExistujeParovyCitacKorCitacPrutok(vel, false) && zarizeni.Typ == Enums.TYP.EXT1) && vel.VstupHW < 2)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Vc = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                            }

                                            ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Digit = ((CITACDATA)vel).DigitZakladni;
                                            ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Pretoceni = System.Math.Pow(10, ((CITACDATA)vel).Pretoceni);

                                        }
                                    }

                                    // EXT2 gets the digit and the wrap value. TypVstupu has bit 0
                                    // ORed in, keeping any other bits. The direction,
                                    // positive-only and backup-mode flags follow the same rules as
                                    // the first INDEXER channel.
                                    if (zarizeni.Typ == Enums.TYP.EXT2) //resi pro desku EXT2
                                    {
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Digit = ((CITACDATA)vel).DigitZakladni;
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Pretoceni = System.Math.Pow(10, ((CITACDATA)vel).Pretoceni);
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu |= 1;

                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].RozlisujeSmer = vel.Bit_SmerWiegand || ((CITACDATA)vel).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD;
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].JenKladne = (((CITACDATA)vel).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].ZaloznyRezim = ConstParam.oem == Enums.OEM_Version.PAKISTAN_SETUP;
                                    }
                                    break;
                                }

                            //------------------------------------------------------------------ impulsni vystupy
                            case Enums.TYP.IMPULSVYSTUP:
                                {

                                    // Impulse outputs are configured on DIO8, the listed HW types,
                                    // and any device flagged HW by the attributes.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.DIO8, Enums.TYP.HWELCOR2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWOPTIONMELCOR2, Enums.TYP.HWOPTION2, Enums.TYP.HWDATCOM2, Enums.TYP.HWDATCOMAMR2, Enums.TYP.HWDATCOMAMR3) || HW)
                                    {
                                        // The Direction bit is set only when the output is
                                        // enabled, while the DOKonfig bit is set for every impulse
                                        // output.
                                        if (((IMPVYSTUPDATA)vel).Bit_VystupPovolen)
                                            ((PARAMZarizeni)modul).Direction |= (byte)(1 << vel.VstupHW);

                                        ((PARAMZarizeni)modul).DOKonfig |= (byte)(1 << vel.VstupHW);

                                        // DOImpTime is indexed relative to ImpVystupOd: with
                                        // ImpVystupOd 4, VstupHW 6 uses entry 2, so VstupHW must
                                        // not be below ImpVystupOd. For a short pulse, Pulz is
                                        // fixed at 1 and the on time goes scaled into
                                        // DO_imp_stime, for example 10 gives 163.84, truncated to
                                        // 163. DO_imp_stime is one shared field, so the last
                                        // short-pulse output wins.
                                        if (!((IMPVYSTUPDATA)vel).Bit_KratkyPuls)
                                        {
                                            ((PARAMZarizeni)modul).DOImpTime[vel.VstupHW - att.ImpVystupOd].Pulz = ((IMPVYSTUPDATA)vel).CasSepnuti;
                                            ((PARAMZarizeni)modul).DOImpTime[vel.VstupHW - att.ImpVystupOd].Podleva = ((IMPVYSTUPDATA)vel).CasRozepnuti;
                                        }
                                        else
                                        {
                                            ((PARAMZarizeni)modul).DOImpTime[vel.VstupHW - att.ImpVystupOd].Pulz = 1;
                                            ((PARAMZarizeni)modul).DOImpTime[vel.VstupHW - att.ImpVystupOd].Podleva = ((IMPVYSTUPDATA)vel).CasRozepnuti;
                                            ((PARAMMAXIELCOR)modul).DO_imp_stime = (ushort)(16.384 * ((IMPVYSTUPDATA)vel).CasSepnuti);
                                            ((PARAMMAXIELCOR)modul).DO_imp_type |= (byte)(1 << vel.VstupHW);
                                        }

                                        // The active-level bit is set per output and never cleared
                                        // here.
                                        if (((IMPVYSTUPDATA)vel).Bit_AktivniUroven)
                                            ((PARAMMAXIELCOR)modul).DO_imp_alevel |= (byte)(1 << vel.VstupHW);
                                    }

                                    // SRM outputs are type 2 and take both pulse widths and the
                                    // measuring period. The active and short-pulse flags are only
                                    // ever set to true.
                                    if (zarizeni.Typ == Enums.TYP.SRM) //resi pro SRM desku - vsechny vystupy
                                    {
                                        ((PARAM_EXT1)modul).Kanal_DO[vel.VstupHW].TypVystupu = 2;
                                        ((PARAM_EXT1)modul).Kanal_DO[vel.VstupHW].SirkaNeaktivnihoPulsu = ((IMPVYSTUPDATA)vel).CasRozepnuti;
                                        ((PARAM_EXT1)modul).Kanal_DO[vel.VstupHW].SirkaAktivnihoPulsu = ((IMPVYSTUPDATA)vel).CasSepnuti;
                                        ((PARAM_EXT1)modul).Kanal_DO[vel.VstupHW].MericiPerioda = ((IMPVYSTUPDATA)vel).PeriodaMereniSekund;
                                        if (((IMPVYSTUPDATA)vel).Bit_AktivniUroven)
                                            ((PARAM_EXT1)modul).Kanal_DO[vel.VstupHW].Bit_Aktivni = true;
                                        if (((IMPVYSTUPDATA)vel).Bit_KratkyPuls) ((PARAM_EXT1)modul).Kanal_DO[vel.VstupHW].Bit_KratkyPuls = true;
                                    }
                                    break;
                                }

                            //------------------------------------------------------------------------- prutoky
                            case Enums.TYP.PRUTOK:
                                {
                                    // Mirrors the counter setup: own DIKonfig bit, even-input
                                    // direction pairing and the VF constant split. Here the
                                    // Encoder bit is set for any nonzero type, and no encoder
                                    // measuring period is copied.
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.DIO8, Enums.TYP.ENCODER_NAMUR) || HW)
                                    {
                                        ((PARAMZarizeni)modul).DIKonfig |= (byte)(1 << vel.VstupHW);

                                        if (!vel.Bit_VFVstup && (vel.VstupHW % 2 == 0) && (vel.VstupHW < att.PocetImpVstup) && vel.Bit_SmerWiegand)
                                        {
                                            ((PARAMZarizeni)modul).IMP_INF_Smer |= (byte)(1 << vel.VstupHW);
                                            ((PARAMZarizeni)modul).DIKonfig |= (byte)(2 << vel.VstupHW);
                                        }

                                        // The VF split works as for counters: a digit of 2.5 gives
                                        // constant 2 and a wrap of 1 250 000 000, and non-VF
                                        // inputs get 1e9.
                                        if (vel.Bit_VFVstup)
                                        {
                                            if (vel.Bit_SmerWiegand && (vel.VstupHW < att.PocetVstupuWiegandVF))
                                                ((PARAMZarizeni)modul).SFImpVstup |= (byte)(1 << vel.VstupHW);
                                            if (!vel.Bit_SmerWiegand && (vel.VstupHW < att.PocetVstupuNamurVF))
                                                ((PARAMZarizeni)modul).DIImpKonfig_Namur |= (byte)(1 << vel.VstupHW);
                                            ((PARAMZarizeni)modul).KonstantaVFPretoceni[vel.VstupHW].KonstantaVF = (ushort)System.Math.Floor(((PRUTOKDATA)vel).DigitZakladni);
                                            ((PARAMZarizeni)modul).KonstantaVFPretoceni[vel.VstupHW].PretoceniVF = (uint)(1e9 * (((PRUTOKDATA)vel).DigitZakladni / System.Math.Floor(((PRUTOKDATA)vel).DigitZakladni)));
                                        }
                                        else
                                            ((PARAMZarizeni)modul).KonstantaVFPretoceni[vel.VstupHW].PretoceniVF = 1000000000;//maximalni hodnota delitele - samozrejme provede se slevu na datovem typu - vzdy od zadaneho mensi jen cele mocniny 10, ktere se vejdou do datoveho typu

                                        ((PARAMZarizeni)modul).TypEncoderu = ((PRUTOKDATA)vel).TypEncoderu;
                                        // As with counters, the module-wide TypEncoderu is decided
                                        // by the last flow enumerated.
                                        if (((PRUTOKDATA)vel).TypEncoderu != 0)
                                            ((PARAMZarizeni)modul).Encoder |= (byte)(1 << vel.VstupHW);
                                    }
                                    // When Obsazeni shows no counter on the flow's input, SCR_Vm
                                    // is cleared for input 0 and SCR_Vm2 for input 1. Other inputs
                                    // clear neither.
                                    if (zarizeni.Typ == Enums.TYP.INDEXER)
                                    {
                                        if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                        {
                                            if (vel.VstupHW == 0)
                                                ((PARAMSCRNAMUR3)modul).SCR_Vm = false;
                                            if (vel.VstupHW == 1)
                                                ((PARAMSCRNAMUR3)modul).SCR_Vm2 = false;
                                        }

                                        // GWF_SCR is ORed into the encoder type, keeping anything
                                        // a counter already set. Input 0 writes the first set and
                                        // any other input the second set.
                                        if (vel.VstupHW == 0)
                                        {
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR |= Enums.TYPENKODERU.GWF_SCR;
                                            ((PARAMSCRNAMUR3)modul).Indexer_RozlisujeSmer = vel.Bit_SmerWiegand || ((PRUTOKDATA)vel).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD;
                                            ((PARAMSCRNAMUR3)modul).Indexer_JenKladne = (((PRUTOKDATA)vel).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
                                        }
                                        else
                                        {
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR2 |= Enums.TYPENKODERU.GWF_SCR;
                                            ((PARAMSCRNAMUR3)modul).Indexer_RozlisujeSmer2 = vel.Bit_SmerWiegand;
                                            ((PARAMSCRNAMUR3)modul).Indexer_JenKladne2 = false;
                                        }
                                    }

                                    // On ENCODER_SCR3, SCR_Vm is cleared whenever no counter
                                    // occupies the input, in either branch. Only encoder or VF
                                    // flows also set GWF_SCR.
                                    if (zarizeni.Typ == Enums.TYP.ENCODER_SCR3)
                                    {
                                        if (((PRUTOKDATA)vel).TypEncoderu != 0 || vel.Bit_VFVstup)
                                        {
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
                                            if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                ((PARAMSCRNAMUR3)modul).SCR_Vm = false;
                                        }
                                        if (((PRUTOKDATA)vel).TypEncoderu == 0 && !vel.Bit_VFVstup)//nasazeni objemu pres vcerenu korekci 
                                        {
                                            if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                ((PARAMSCRNAMUR3)modul).SCR_Vm = false;
                                        }
                                    }


                                    // Flows on NAMUR3 use the same complementary split as
                                    // counters: encoder or VF here, type 0 without VF below.
                                    if (zarizeni.Typ == Enums.TYP.ENCODER_NAMUR3)
                                    {
                                        if (((PRUTOKDATA)vel).TypEncoderu != 0 || vel.Bit_VFVstup)
                                        {
                                            ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = vel.Bit_VFVstup ? Enums.TYPENKODERU.HF : Enums.TYPENKODERU.NAMUR;

                                            if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni = true;
                                            if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                ((PARAMSCRNAMUR3)modul).SCR_Vm = false;
                                            // GWF_SCR flows keep SCR_Binar_Vc, whatever the
                                            // pairing result.
                                            if (!ExistujeParovyCitacKorCitacPrutok(vel, false) && !(((PRUTOKDATA)vel).TypEncoderu == Enums.TYPENKODERU.GWF_SCR))
                                                ((PARAMSCRNAMUR3)modul).SCR_Binar_Vc = false;
                                        }
                                        // This path sets SCR_Aktivni when paired, clears SCR_Vm
                                        // when the input has no counter, and clears SCR_Binar_Vc
                                        // when no paired counter exists.
                                        if ((((PRUTOKDATA)vel).TypEncoderu == 0) && !vel.Bit_VFVstup)//nasazeni objemu pres vcerenu korekci 
                                        {
                                            if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni = true;
                                            if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                ((PARAMSCRNAMUR3)modul).SCR_Vm = false;
                                            if (!ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Binar_Vc = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                        }
                                    }

                                    //-------------------- kvalilowmetr prutoky z desky EXT1 a z AI_ELCOR3 desky
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.EXT1, Enums.TYP.AI_ELCOR3, Enums.TYP.SRM))
                                    {
                                        // This block and the EXT1 block further down are
                                        // complementary, just as for counters, so each flow on
                                        // these boards takes exactly one path.
                                        if ((zarizeni.Typ != Enums.TYP.EXT1) || (((((PRUTOKDATA)vel).TypEncoderu != 0) || vel.Bit_VFVstup) || !(vel.VstupHW < 2)))
                                        {


                                            // The type table is the same as for counters: 2, 3, 4
                                            // or 5 from the direction and VF flags.
                                            if (((PRUTOKDATA)vel).TypEncoderu == Enums.TYPENKODERU.NENI)
                                            {
                                                if (!vel.Bit_VFVstup && !vel.Bit_SmerWiegand)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 2;
                                                if (!vel.Bit_VFVstup && vel.Bit_SmerWiegand)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 3;
                                                if (vel.Bit_VFVstup && !vel.Bit_SmerWiegand)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 4;
                                                if (vel.Bit_VFVstup && vel.Bit_SmerWiegand)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 5;
                                            }

                                            // GWF_SCR flows get type 6, their own period and
                                            // Vlastnosti 2, and may be moved to 4 by the pairing
                                            // rule below.
                                            if (((PRUTOKDATA)vel).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
                                            {
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu = 6;  //scr_vstup_s_fyzickou_vnubi 
                                                ((PARAM_EXT1)modul).PeriodaMereniDI[vel.VstupHW] = ((PRUTOKDATA)vel).PeriodaMereniSekund;
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Vlastnosti = 2; //synchronni vstup

                                                // The same order-dependent pairing of channels 0 and
                                                // 1 applies as for counters: whichever of the two is
                                                // processed second sees its partner at type 6 and
                                                // gets 4.
                                                if (((vel.VstupHW == 0 && ((((PARAM_EXT1)modul).Kanal_DI[1].Vlastnosti & 2) > 0))
                                                   || (vel.VstupHW == 1 && ((((PARAM_EXT1)modul).Kanal_DI[0].Vlastnosti & 2) > 0)))
                                                   && (((PARAM_EXT1)modul).Kanal_DI[0].TypVstupu == 6) && (((PARAM_EXT1)modul).Kanal_DI[1].TypVstupu == 6))                   //pokud je typ vstupu SCR (6) a je to mereni SCR impulsu v protifazi, tak je to binarni vstup shodny s prvnim a druhym
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Vlastnosti = 4;//stavova informace diky mereni v protifazi
                                                // With no counter on the input, bit 15 (0x8000) is
                                                // added after the 2 or 4 chosen above. For example,
                                                // 2 becomes 0x8002.
                                                if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Vlastnosti |= ((UInt16)(1 << 15)); //s velicinou na vstupu abych mohl normalizovat i binar pres tuto velicinu
                                            }
                                            else
                                            {
                                                // Non-GWF flows set Binar_Qc when paired and clear
                                                // Binar_Vm when the input has no counter. Binar_Vc
                                                // is cleared only on EXT1 when no paired counter
                                                // exists.
                                                if ((ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false)))  //resi pro desku EXT1 i AI_ELCOR3 
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Qc = true;
                                                if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Vm = false;
                                                if ((!ExistujeParovyCitacKorCitacPrutok(vel, false) && (zarizeni.Typ == Enums.TYP.EXT1)))  //resi pro desku EXT1 i AI_ELCOR3 
                                                    ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Vc = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                            }

                                        }

                                        // EXT1 type-0, non-VF flows on inputs 0 and 1 apply the
                                        // same three updates: Qc when paired, Vm when the input
                                        // has no counter, Vc when no paired counter exists.
                                        if ((zarizeni.Typ == Enums.TYP.EXT1) && ((((PRUTOKDATA)vel).TypEncoderu == 0) && (!vel.Bit_VFVstup && (vel.VstupHW < 2)))) //v pripade, ze se jedna o citac na EXT ( nebo HW elcor3 desce) a je namur vcerena korekce
                                        {
                                            if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Qc = true;
                                            if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Vm = false;
                                            if (!ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Vc = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                        }
                                    }



                                    //-------------------------- encoder z EXT2 desky
                                    if (zarizeni.Typ == Enums.TYP.EXT2)
                                    {
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].TypVstupu |= 1;
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].RozlisujeSmer = vel.Bit_SmerWiegand || ((PRUTOKDATA)vel).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD;
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].JenKladne = (((PRUTOKDATA)vel).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);

                                    }

                                    //---------------------- SCR citace na elcor3 modulu
                                    if (zarizeni.Typ == Enums.TYP.TMR)
                                    {
                                        // On TMR input 0 the 2–5 encoder-type formula is applied
                                        // only when no counter occupies the input. Otherwise the
                                        // TMR counter block has already set the type.
                                        if (vel.VstupHW == 0)
                                        {
                                            if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                ((PARAMSCRNAMUR3)modul).TypEncoderuSCR = (Enums.TYPENKODERU)(2 + (vel.Bit_SmerWiegand ? 1 : 0) + (vel.Bit_VFVstup ? 2 : 0));
                                            if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni = true;
                                            if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                ((PARAMSCRNAMUR3)modul).SCR_Vm = false;
                                            // SCR_Binar_Vc is cleared unless the flow is GWF_SCR
                                            // or a paired counter exists.
                                            if (((PRUTOKDATA)vel).TypEncoderu != Enums.TYPENKODERU.GWF_SCR && !ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Binar_Vc = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)

                                        }
                                        // Input 1 applies the same rules to the second field set.
                                        if (vel.VstupHW == 1)
                                        {
                                            if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                ((PARAMSCRNAMUR3)modul).TypEncoderuSCR2 = (Enums.TYPENKODERU)(2 + (vel.Bit_SmerWiegand ? 1 : 0) + (vel.Bit_VFVstup ? 2 : 0));
                                            if (ExistujeParovyPrutokKorCitacPrutok(vel) || ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Aktivni2 = true;
                                            if (Obsazeni.VstupuCITAC[vel.VstupHW] == 0)
                                                ((PARAMSCRNAMUR3)modul).SCR_Vm2 = false;
                                            if (((PRUTOKDATA)vel).TypEncoderu != Enums.TYPENKODERU.GWF_SCR && !ExistujeParovyCitacKorCitacPrutok(vel, false))
                                                ((PARAMSCRNAMUR3)modul).SCR_Binar_Vc2 = false;//pokud budu pocitat krecni objem, nechci brat v uvahu objemovy citac (ktery bude samozrejme jen 1)
                                        }
                                    }
                                    break;
                                }

                            //------------------------------------------------------------------------- prutoky a citace s korekci
                            case Enums.TYP.CITACKOR:
                            // Corrected counters and flows on NAMUR3 and TMR always turn on
                            // SCR_Aktivni in the first field set, whatever the input. Only
                            // PRUTOKKOR on an input without a corrected counter clears
                            // SCR_Binar_Vc.
                            case Enums.TYP.PRUTOKKOR:
                                {
                                    //-------------------- kvalilowmetr prutoky z UN1 desky
                                    if (Enums.In(zarizeni.Typ, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.TMR))
                                    {
                                        ((PARAMSCRNAMUR3)modul).SCR_Aktivni = true;
                                        if (Obsazeni.VstupuCITACKOR[vel.VstupHW] == 0 && vel.Typ == Enums.TYP.PRUTOKKOR)
                                            ((PARAMSCRNAMUR3)modul).SCR_Binar_Vc = false;
                                    }

                                    //-------------------- kvalilowmetr prutoky s kororekci z desky EXT1
                                    if ((zarizeni.Typ == Enums.TYP.EXT1) && (vel.VstupHW < 2))
                                    {
                                        ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Qc = true;
                                        // EXT1 corrected quantities on inputs 0 and 1 set
                                        // Binar_Qc. Binar_Vc is cleared under the same PRUTOKKOR
                                        // rule.
                                        if (Obsazeni.VstupuCITACKOR[vel.VstupHW] == 0 && vel.Typ == Enums.TYP.PRUTOKKOR)
                                            ((PARAM_EXT1)modul).Kanal_DI[vel.VstupHW].Binar_Vc = false;
                                    }

                                    break;
                                }
                            // Quantities of this type leave the module unchanged.
                            case Enums.TYP.CITACPREP:
                                {

                                    break;
                                }

                            // Any other quantity type also leaves the module unchanged.
                            default:
                                break;
                        }
                    }

                    //KRITICKA OPRAVA PERIOD NAMURU - PERIODU NASTAVIM NA MINIMUM 60s
                    if ((zarizeni.Typ == Enums.TYP.ENCODER_NAMUR3) && (zarizeni.RamModulu != null) && (zarizeni.RamModulu.Length != 0) && (zarizeni.RamModulu[0] == 0x40) && zarizeni.NejmensiPeriodaSekund < 60)
                    {
                        // Writes into the device data itself, not only into the module, so later
                        // readers of NejmensiPeriodaSekund see 60.
                        zarizeni.NejmensiPeriodaSekund = 60;
                        ((PARAMSCRNAMUR3)modul).PeriodaMereniSCR = zarizeni.NejmensiPeriodaSekund;
                        // Takes every VELICINADATA with VstupHW below 2, without the ElementID and
                        // owner conditions of the main loop. Only CITACDOUBLE and PRUTOK
                        // quantities get the raised period.
                        foreach (VELICINADATA vel1 in zarizeni.OwnerTreeNodeStructure.ListOfAll((OBJEKTDATA v1) => (v1 is VELICINADATA) && (((VELICINADATA)v1).VstupHW < 2)))
                        {
                            if (vel1.Typ == Enums.TYP.CITACDOUBLE)
                                ((CITACDATA)vel1).PeriodaMereniSekund = zarizeni.NejmensiPeriodaSekund;
                            if (vel1.Typ == Enums.TYP.PRUTOK)
                                ((PRUTOKDATA)vel1).PeriodaMereniSekund = zarizeni.NejmensiPeriodaSekund;
                        }
                    }
                }
            }

        }
        #endregion
    }
}
