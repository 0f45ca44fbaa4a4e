/*
 * Writes a parameter tree to a PelmelioII device. The write pass reads the constant and current
 * device parameters, checks the tree against them and asks the user about warnings. It then reads
 * and rebuilds the modules of communicating devices, writes the modules and works out which
 * archives must be cleared. Last, it writes the parameters and sends command 63 with the clear
 * bits. WhatClearArchives compares the new tree with the device tree and returns those bits. The
 * whole pass repeats while either COM removal flag was set during it.
 */
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Protocols;
using System;
using System.Data;
using System.Text;
using System.Linq;
using Obvivo.Comms.Core.Communication;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        #region Private Methods

        /// <summary>
        /// Builds the archive clear mask by testing each archive type of the new tree against the
        /// device tree. It asks the user to confirm before returning. It returns the raw mask, and
        /// a No answer throws BREAK.
        /// </summary>
        uint WhatClearArchives(TreeStructure treeStructure, TreeStructure treePristroje)
        {
            Enums.NULOVANI nulovani = Enums.NULOVANI.OK;
            UInt32 whatNulovat = 0;

            // With no nodes in the device tree, nothing can be compared, so a fixed mask is used
            // and no archive test runs. The confirmation prompt below still appears.
            if (treePristroje.Nodes.Count == 0)
                whatNulovat |= 0x00038717;
            else
            {
                // The archives are tested as a chain in this order: monthly, billing, daily,
                // binary, fast1, fast2, data. A DELKA result ORs a combined mask and stops the
                // chain. A STRUCTURA result ORs one bit and the chain goes on. Example: monthly
                // gives DELKA, so the mask is 0x00018315 and billing to data are not tested.
                if ((nulovani = TestNulovaniArchivu(Enums.ARCHIVETYPE.ARCHIVMESICNI, treePristroje, treeStructure)) == Enums.NULOVANI.DELKA)
                    whatNulovat |= 0x00018315;
                else
                {
                    if (nulovani == Enums.NULOVANI.STRUKTURA)
                        whatNulovat |= 0x00000200;
                    if ((nulovani = TestNulovaniArchivu(Enums.ARCHIVETYPE.ARCHIVFAKTURACNI, treePristroje, treeStructure)) == Enums.NULOVANI.DELKA)
                        whatNulovat |= 0x00018115;
                    else
                    {
                        if (nulovani == Enums.NULOVANI.STRUKTURA)
                            whatNulovat |= 0x00010000;
                        if ((nulovani = TestNulovaniArchivu(Enums.ARCHIVETYPE.ARCHIVDENNI, treePristroje, treeStructure)) == Enums.NULOVANI.DELKA)
                            whatNulovat |= 0x00008115;
                        else
                        {
                            if (nulovani == Enums.NULOVANI.STRUKTURA)
                                whatNulovat |= 0x00000100;
                            if ((nulovani = TestNulovaniArchivu(Enums.ARCHIVETYPE.ARCHIVBINARNI, treePristroje, treeStructure)) == Enums.NULOVANI.DELKA)
                                whatNulovat |= 0x00008015;
                            else
                            {
                                if (nulovani == Enums.NULOVANI.STRUKTURA)
                                    whatNulovat |= 0x00000010;
                                if ((nulovani = TestNulovaniArchivu(Enums.ARCHIVETYPE.ARCHIVRYCHLY1, treePristroje, treeStructure)) == Enums.NULOVANI.DELKA)
                                    whatNulovat |= 0x00008005;
                                else
                                {
                                    if (nulovani == Enums.NULOVANI.STRUKTURA)
                                        whatNulovat |= 0x00000001;
                                    if ((nulovani = TestNulovaniArchivu(Enums.ARCHIVETYPE.ARCHIVRYCHLY2, treePristroje, treeStructure)) == Enums.NULOVANI.DELKA)
                                        whatNulovat |= 0x00008004;
                                    else
                                    {
                                        if (nulovani == Enums.NULOVANI.STRUKTURA)
                                            whatNulovat |= 0x00008000;
                                        if (TestNulovaniArchivu(Enums.ARCHIVETYPE.ARCHIVDATOVY, treePristroje, treeStructure) != Enums.NULOVANI.OK)
                                            whatNulovat |= 0x00000004;
                                    }
                                }
                            }
                        }
                    }
                }

                // Extremes and status are tested outside the chain, so they run even when the
                // chain stopped early. Example: 0x00018315 | 0x400 = 0x00018715.
                if (TestNulovaniArchivu(Enums.ARCHIVETYPE.ARCHIVEXTREMU, treePristroje, treeStructure) != Enums.NULOVANI.OK)
                    whatNulovat |= 0x00000400;
                if (TestNulovaniArchivu(Enums.ARCHIVETYPE.ARCHIVSTATUSU, treePristroje, treeStructure) != Enums.NULOVANI.OK)
                {
                    // The status bits 0x00020002 are added only for SW version 2.000 or later, or
                    // for CORTEX-capable devices. The device must also be one of the listed types
                    // or ELCOR3-capable. Otherwise a status difference adds nothing.
                    if (treePristroje.ConstParam.iVerzeSW >= 2.000 || treePristroje.ConstParam.UmiBytCORTEX)
                        if (treePristroje.ConstParam.Typ == Enums.TYP.KONSTELCOR2 || treePristroje.ConstParam.Typ == Enums.TYP.KONSTDATCOM2 ||
                            treePristroje.ConstParam.Typ == Enums.TYP.KONSTMELCOR2 || treePristroje.ConstParam.Typ == Enums.TYP.KONSTMAXELCOR2 ||
                            treePristroje.ConstParam.Typ == Enums.TYP.KONSTNANOELCOR || treePristroje.ConstParam.Typ == Enums.TYP.KONSTPICOELCOR ||
                            treePristroje.ConstParam.Typ == Enums.TYP.KONSTPICODATCOM || treePristroje.ConstParam.Umi_ELCOR3)
                            whatNulovat |= 0x00020002;
                }
            }

            if (whatNulovat > 0)
            {
                // dcoNulovat is a copy used only to build the prompt text. Bits for archives
                // missing in both trees are removed from it, but whatNulovat itself is returned
                // unfiltered.
                UInt32 dcoNulovat = whatNulovat;
                if (treePristroje.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVDATOVY) && treeStructure.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVDATOVY)) dcoNulovat &= 0xFFFFFFFB;
                if (treePristroje.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVBINARNI) && treeStructure.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVBINARNI)) dcoNulovat &= 0xFFFFFFEF;
                if (treePristroje.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVDENNI) && treeStructure.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVDENNI)) dcoNulovat &= 0xFFFFFEFF;
                if (treePristroje.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVMESICNI) && treeStructure.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVMESICNI)) dcoNulovat &= 0xFFFFFDFF;
                if (treePristroje.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVFAKTURACNI) && treeStructure.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVFAKTURACNI)) dcoNulovat &= 0xFFFEFFFF;
                if (treePristroje.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVEXTREMU) && treeStructure.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVEXTREMU)) dcoNulovat &= 0xFFFFFBFF;
                // && binds tighter than ||. So the fast-archive bit is also removed from the
                // message copy whenever SystemRychlyArchiv is off, even if the archive exists.
                if (treePristroje.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVRYCHLY1) && treeStructure.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVRYCHLY1) || !treeStructure.SystemData.Attrib.SystemRychlyArchiv) dcoNulovat &= 0xFFFFFFFE;
                if (treePristroje.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVRYCHLY2) && treeStructure.ArchivNonExist(Enums.ARCHIVETYPE.ARCHIVRYCHLY2) || !treeStructure.SystemData.Attrib.SystemRychlyArchiv) dcoNulovat &= 0xFFFF7FFF;
                String cco = "";
                // The labels are added in a fixed bit order. Example: 0x00018715 with the data
                // archive missing in both trees loses bit 0x4, which gives " B_ D_ M_ I_ F1_ F2_
                // E_". If every bit is filtered out, the prompt still appears with an empty list.
                if (dcoNulovat != 0)
                {
                    if ((dcoNulovat & 0x00000004) > 0)
                        cco += " A_";
                    if ((dcoNulovat & 0x00000010) > 0)
                        cco += " B_";
                    if ((dcoNulovat & 0x00000100) > 0)
                        cco += " D_";
                    if ((dcoNulovat & 0x00000200) > 0)
                        cco += " M_";
                    if ((dcoNulovat & 0x00010000) > 0)
                        cco += " I_";
                    if ((dcoNulovat & 0x00000001) > 0)
                        cco += " F1_";
                    if ((dcoNulovat & 0x00008000) > 0)
                        cco += " F2_";
                    if ((dcoNulovat & 0x00000400) > 0)
                        cco += " E_";
                    if ((dcoNulovat & 0x00000002) > 0)
                        cco += " St_";
                    if ((dcoNulovat & 0x00020000) > 0)
                        cco += " G_";
                    if ((dcoNulovat & 0x00000800) > 0)
                        cco += " S_";
                    if ((dcoNulovat & 0x00040000) > 0)
                        cco += " Dg_";
                    if ((dcoNulovat & 0x00100000) > 0)
                        cco += " Exc_";
                    if ((dcoNulovat & 0x00200000) > 0)
                        cco += " UE_";
                    if ((dcoNulovat & 0x00080000) > 0)
                        cco += " Comm_";
                }
                // The label list is formatted into the RESET_ARCHIVES_TOO message. Answering No
                // aborts the whole write with BREAK.
                if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO, null, string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO), cco))) == EventReturn.No)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
            }
            return whatNulovat;
        }

        /// <summary>
        /// Runs one full check–write pass per loop iteration. constParam is read only when null, so
        /// later passes reuse the first value. Errors throw ERROR_CHECK_PARAMETERS, and a No on any
        /// user prompt throws BREAK.
        /// </summary>
        void WriteParameters(TreeStructure treeStructure, SYSTEMDATAKONST constParam)
        {
            bool removeCOM1 = false, removeCOM2 = false;
            do
            {
                removeCOM1 = false;
                removeCOM2 = false;
                constParam = constParam ?? ReadParamConst66();
                // The error and warning lists are cleared before each check, so only the result of
                // that check decides whether to throw.
                treeStructure.ListChyb.Clear();
                treeStructure.ListWarning.Clear();
                treeStructure.Check(constParam);
                if (treeStructure.ListChyb.Count > 0)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, treeStructure.ListChyb.ListMessages());
                // The device's own parameters are read only after the tree has passed the check
                // against the constant parameters.
                TreeStructure treePristroje = ReadParameters60(constParam).Param;
                treeStructure.ListChyb.Clear();
                treeStructure.ListWarning.Clear();
                // The tree is checked again against the device's constant parameters, and its fit
                // for this device is tested. Both add to the cleared lists.
                treeStructure.Zkontroluj(treePristroje.ConstParam);
                treeStructure.IsParametersForThisDevice(treePristroje.ConstParam);
                if (treeStructure.ListChyb.Count > 0)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, treeStructure.ListChyb.ListMessages());
                if (treeStructure.ListWarning.Count > 0 && CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, null, treeStructure.ListWarning.ListMessages() + "\n\n" + ResourceString.GetString("SPokracovat"))) == EventReturn.No)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);

                // ELCOR3 devices and the listed types are refused when both switches are off and
                // the switch mode is OCHRANAUPLNA.
                if (treePristroje.ConstParam.Umi_ELCOR3 || treePristroje.ConstParam.Typ.In(Enums.TYP.KONSTPICOELCOR, Enums.TYP.KONSTNANOELCOR, Enums.TYP.KONSTMELCOR2, Enums.TYP.KONSTMAXELCOR2))
                    if (!treePristroje.ConstParam.PrepinacMetrologicky && !treePristroje.ConstParam.PrepinacServisni && treePristroje.SystemData.Bit_VyznamPrepinace == Enums.PREPINAC.OCHRANAUPLNA)
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_SWITCH);

                if ((int)AHoHASP.HASP.HaspInfo.VariantaSWProPouzitiHesla < 2 &&                                            //není nahráno heslo
                    treeStructure.SystemData.Attrib.MetrologickyPristroj && !treePristroje.ConstParam.PrepinacMetrologicky &&                          //metrologické veličiny se nebudou programovat
                    treePristroje.SystemData.PocetZakladnichVelicin != 0 && treeStructure.SystemData.PocetZakladnichVelicin != treePristroje.SystemData.PocetZakladnichVelicin)  // a počet metrologických veličin na pristroji je jiný než v parametrech
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.HAVE_NOT_ACCSESS_AUTHORITY_CHANGE_NUMBER_METROLOGICAL_MEASURANDS);
                // A port is dropped when the device does not report a master port there but the
                // tree has a device on that COM. Devices on a dropped port are skipped below and
                // passed to WriteModule, and the flag forces another pass.
                if (!treePristroje.SystemData.Bit_1_MasterPort && treeStructure.JeZarizeniNaCOM1)
                    removeCOM1 = true;
                if (!treePristroje.SystemData.Bit_2_MasterPort && treeStructure.JeZarizeniNaCOM2)
                    removeCOM2 = true;
                foreach (ZARIZENIDATA zarizeni in treeStructure.ListOfZarizeni())
                {
                    if (zarizeni.Attrib.KomunikujiciZarizeni &&
                        !(zarizeni.Bit_PORT == Enums.ZARIZENIPORT.COM1 && removeCOM1) && !(zarizeni.Bit_PORT == Enums.ZARIZENIPORT.COM2 && removeCOM2))
                    {
                        // A module that fails to read lets the user abort. Otherwise, for the
                        // listed device types or a transmitter or timeout Nack, the driver
                        // restarts. The device is then skipped, so it is neither saved nor
                        // rebuilt.
                        try
                        {
                            ReadModule(zarizeni, true);
                            SaveModulDT(requestFactory.pelmelioIIDevice.souborDT, zarizeni);
                        }
                        catch (Exception ex)
                        {
                            if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER, null, zarizeni.ModulNeodpovida())) == EventReturn.No)
                                throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                            if (zarizeni.Typ.In(Enums.TYP.PRISTROJELGAS2, Enums.TYP.PRISTROJMODBUS, Enums.TYP.PRISTROJOBECNY) || (ex is NackException && (ex as NackException).Code.In(Enums.TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER, Enums.TYPEERRORCOMMUNICATION.TIMEOUTERROR)))
                                Restart();
                            continue;
                        }
                        // The tree's device is rebuilt from the matching device in the device
                        // tree, found by type, address and port.
                        treeStructure.RebuildModulyZarizeni(zarizeni, treePristroje.FindZarizeni(zarizeni.Typ, zarizeni.Adresa, zarizeni.Bit_PORT), treePristroje, false, false, false);
                        if (JePristrojPakistan(treePristroje.ConstParam))
                            treeStructure.RebuildModulePakistan(zarizeni);
                    }
                }

                // After the rebuild, the tree is checked again against the device's constants, the
                // module firmware, the module parameters and the spare values. The production info
                // is checked only for the devices that JePristrojPakistan selects.
                treeStructure.Zkontroluj(treePristroje.ConstParam);
                treeStructure.CheckFW_MSP(treePristroje.ConstParam, treePristroje.Zarizeni_VerFW());
                treeStructure.CheckParametersModule(treePristroje);
                treeStructure.CheckSpareValues();
                if (JePristrojPakistan(treePristroje.ConstParam))
                    treeStructure.CheckVyrobni(ReadVyrInfo92());

                // The check is run with the device's IR head and port 0–2 speeds and protocols
                // copied into the tree. A clone taken before the copy is then stored in
                // Nodes[0].Tag.
                if (treePristroje.SystemData.Umi_ELCOR3 && (removeCOM1 | removeCOM2))   //Pro ELCORIII načítáme jen uvažovanou hlavici - kopie dej do struktury - nevyuzivaue se jako default parametr
                {
                    SYSTEMDATA treestrOld = (SYSTEMDATA)treeStructure.SystemData.Clone();
                    treeStructure.SystemData.Rychlost_IRHlavice = treePristroje.SystemData.Rychlost_IRHlavice;
                    treeStructure.SystemData.Protokol_IRHlavice = treePristroje.SystemData.Protokol_IRHlavice;
                    treeStructure.SystemData.Rychlost_0 = treePristroje.SystemData.Rychlost_0;
                    treeStructure.SystemData.Protokol_0 = treePristroje.SystemData.Protokol_0;
                    treeStructure.SystemData.Rychlost_1 = treePristroje.SystemData.Rychlost_1;
                    treeStructure.SystemData.Protokol_1 = treePristroje.SystemData.Protokol_1;
                    treeStructure.SystemData.Rychlost_2 = treePristroje.SystemData.Rychlost_2;
                    treeStructure.SystemData.Protokol_2 = treePristroje.SystemData.Protokol_2;
                    treeStructure.Check(treePristroje.ConstParam);
                    treeStructure.Nodes[0].Tag = treestrOld;
                }
                if (treeStructure.ListChyb.Count > 0)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, treeStructure.ListChyb.ListMessages());
                if (treeStructure.ListWarning.Count > 0 && CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, null, treeStructure.ListWarning.ListMessages() + "\n\n" + ResourceString.GetString("SPokracovat"))) == EventReturn.No)
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                // The modules are rebuilt only after the errors and warnings from all the checks
                // above have been handled.
                treeStructure.RebuildModule();

                WriteModule(treeStructure, removeCOM1, removeCOM2);

                // This runs after WriteModule. A No at its prompt therefore stops the pass with
                // the modules written but the parameters not.
                UInt32 whatNulovat = WhatClearArchives(treeStructure, treePristroje);


                // Before the write, newer non-ELCOR3 devices of the listed types get a command 63
                // carrying only the status bits 0x00020002 of the mask, which may be zero.
                if (!treePristroje.ConstParam.Umi_ELCOR3)
                    if (treePristroje.ConstParam.iVerzeSW >= 2.000 || treePristroje.ConstParam.UmiBytCORTEX)
                        if (treePristroje.ConstParam.Typ.In(Enums.TYP.KONSTELCOR2, Enums.TYP.KONSTMELCOR2, Enums.TYP.KONSTMAXELCOR2, Enums.TYP.KONSTNANOELCOR, Enums.TYP.KONSTPICOELCOR, Enums.TYP.KONSTPICODATCOM))
                            PelmelioIIWriteCommand63(0x00020002 & whatNulovat);

                // The tree takes the device's constant parameters before it builds the parameters
                // to save.
                treeStructure.ConstParam = treePristroje.ConstParam;

                WriteParameters61(treeStructure.CreateParametersToSave(false).ToArray());
                // The tree is stored in souborDT only after WriteParameters61 has returned without
                // throwing.
                requestFactory.pelmelioIIDevice.souborDT.treeStructure = treeStructure;
                // The command 63 flags depend on the device. Old firmware (below 2.000, no CORTEX,
                // no ELCOR3) gets 0x4A | mask, and ELCOR3 gets 0x08 | mask. All others get 0x48
                // with the status bits removed. Example: 0x00020402 & 0xFFFDFFFD = 0x400, so 0x448
                // is sent.
                if (treePristroje.ConstParam.iVerzeSW < 2.000 && !treePristroje.ConstParam.UmiBytCORTEX && !treePristroje.ConstParam.Umi_ELCOR3)
                    PelmelioIIWriteCommand63(0x0000004A | whatNulovat);
                else
                if (treePristroje.ConstParam.Umi_ELCOR3)
                    PelmelioIIWriteCommand63(0x00000008 | whatNulovat);
                else
                    PelmelioIIWriteCommand63(0x00000048 | (whatNulovat & 0xFFFDFFFD));
                // For the newer listed types, the status bits removed above are sent separately
                // after the write. If the written protocol differs from the device's, the link is
                // switched first. A device address that is the default for the current protocol is
                // replaced by the new protocol's default, with port 0.
                if (!treePristroje.ConstParam.Umi_ELCOR3)
                    if (treePristroje.ConstParam.iVerzeSW >= 2.000 || treePristroje.ConstParam.UmiBytCORTEX)
                        if ((0x00020002 & whatNulovat) > 0)
                            if (treePristroje.ConstParam.Typ.In(Enums.TYP.KONSTELCOR2, Enums.TYP.KONSTMELCOR2, Enums.TYP.KONSTMAXELCOR2, Enums.TYP.KONSTNANOELCOR, Enums.TYP.KONSTPICOELCOR, Enums.TYP.KONSTPICODATCOM))
                            {
                                if (treeStructure.SystemData.Protokol != treePristroje.SystemData.Protokol)
                                {
                                    if (JeDefaultAdresa(requestFactory.pelmelioIIDevice.ProtocolType, requestFactory.pelmelioIIDevice.Address.Value, requestFactory.pelmelioIIDevice.Port.Value))
                                    {
                                        requestFactory.pelmelioIIDevice.Address = DefaultAdresaProtokolu(treeStructure.SystemData.Protokol);
                                        requestFactory.pelmelioIIDevice.Port = 0x00;
                                    }
                                    SwitchProtocol(treeStructure.SystemData.Protokol, 0x00, requestFactory.pelmelioIIDevice.Address, requestFactory.pelmelioIIDevice.Port);
                                }
                                PelmelioIIWriteCommand63(0x00020002 & whatNulovat);
                            }
            } while (removeCOM1 | removeCOM2);
        }

        #endregion Private Methods
    }
}
