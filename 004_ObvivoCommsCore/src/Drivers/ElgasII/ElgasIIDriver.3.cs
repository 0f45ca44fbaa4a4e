/*
 * Writes a configuration tree to a device and its attached modules, and finds the module record
 * behind an analog input. WriteParameters is the main sequence. It validates the tree against
 * constants and parameters read back from the device, refreshes each communicating module from
 * hardware, reconciles master-port settings, writes the parameter image and then applies a change
 * mask. WriteModulParams pushes each module's serialized image back as Modbus register blocks,
 * ending each device with a WRITEEEPROM coil command. NajdiModul picks the calibration entity for
 * an analog input from the type of its parent device.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
// ReSharper disable CheckNamespace

// ReSharper disable StringLiteralTypo
// ReSharper disable InconsistentNaming

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
	public partial class PelmelioIIDriver : IDeviceDriver
	{

		#region private methods


		/// <summary>
		/// Sends each module's stored image to the module, skipping communicating devices on a port
		/// whose flag is set and devices with no ModulInfo. Only NackException is handled per
		/// device, so any other exception ends the whole loop.
		/// </summary>
		private void WriteModulParams(TreeStructure tree, bool com1, bool com2)
		{
			ZARIZENIDATA zarizeni;
			TYP typ;
			foreach (ZARIZENIDATA item in tree.ListOfZarizeni())
			{
				zarizeni = item;
				// A device is "on the port" only when its port matches a flag that is true, so
				// with both flags false nothing is skipped here.
				bool naPortu = zarizeni.Bit_PORT == ZARIZENIPORT.COM1 && com1 || zarizeni.Bit_PORT == ZARIZENIPORT.COM2 && com2;
				bool preskocit = zarizeni.Attrib.KomunikujiciZarizeni && naPortu;
				if (preskocit)
				{
					continue;
				}
				bool bezModulu = zarizeni.ModulInfo == null;
				if (bezModulu)
				{
					continue;
				}
				ZARIZENIDATA cil = zarizeni;
				// The serialized ModulInfo becomes the word-addressed source buffer. Register N
				// sits at byte offset N*2, which is why every BlockCopy below multiplies a
				// register number by two.
				cil.RamModulu = zarizeni.ModulInfo.Serialize().ToArray();
				typ = zarizeni.Typ;
				try
				{
					switch (typ)
					{
					case TYP.HWELCOR2:
					case TYP.HWDATCOM2:
					case TYP.HWDATCOMAMR2:
					case TYP.DIO8:
					case TYP.HWMELCOR2:
					case TYP.HWOPTIONMELCOR2:
					case TYP.HWDATCOMAMR3:
					case TYP.HWMAXELCOR2:
					case TYP.HWNANOELCOR:
					case TYP.HWOPTION2:
					case TYP.ENCODER_NAMUR:
					{
						// End is exclusive, so 10..31 writes registers 10 through 30: 21
						// registers, 42 bytes taken from byte 20.
						ushort start = 10;
						ushort end = 31;
						if (typ == TYP.DIO8)
						{
							start = 10;
							end = 31;
						}
						// For these types the block becomes registers 23..48: (49-23)*2 = 52 bytes
						// starting at byte 46.
						if (typ == TYP.HWMELCOR2 || typ == TYP.HWOPTIONMELCOR2 || typ == TYP.HWMAXELCOR2 || typ == TYP.HWNANOELCOR || typ == TYP.HWOPTION2 || typ == TYP.ENCODER_NAMUR)
						{
							start = 23;
							end = 49;
						}
						byte[] data = new byte[(end - start) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, start * 2, data, 0, (end - start) * 2);
						WriteParamModbus(zarizeni, start, data);
						// The coil command runs only after all register blocks for the device are
						// written; an exception in a block write skips it.
						ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						break;
					}
					case TYP.ENCODER_SCR:
					case TYP.ENCODER_HF:
					case TYP.INDEXER:
					case TYP.ENCODER_SCR3:
					{
						// Default range 7..8 writes a single register (2 bytes from byte 14).
						// ENCODER_HF widens it to registers 10..19, 20 bytes.
						ushort start = 7;
						ushort end = 8;
						if (typ == TYP.ENCODER_SCR)
						{
							start = 7;
							end = 8;
						}
						if (typ == TYP.ENCODER_HF)
						{
							start = 10;
							end = 20;
						}
						// Registers 19..97 give 79 registers, 158 bytes from byte 38.
						if (typ == TYP.INDEXER || typ == TYP.ENCODER_SCR3)
						{
							start = 19;
							end = 98;
						}
						byte[] data = new byte[(end - start) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, start * 2, data, 0, (end - start) * 2);
						WriteParamModbus(zarizeni, start, data);
						// INDEXER gets a second block of the same length 80 registers higher:
						// registers 99..177, copied from byte 198.
						bool isIndexer = zarizeni.Typ == TYP.INDEXER;
						if (isIndexer)
						{
							data = new byte[(end - start) * 2];
							Buffer.BlockCopy(zarizeni.RamModulu, (start + 80) * 2, data, 0, (end - start) * 2);
							WriteParamModbus(zarizeni, (ushort)(start + 80), data);
						}
						ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						break;
					}
					// Two blocks are sent. The first is registers 19..27 ((28-19)*2 = 18 bytes
					// from byte 38). The second is registers 93..97 (10 bytes from byte 186 =
					// 93*2). Registers in between are not written.
					case TYP.ENCODER_NAMUR3:
					{
						ushort start = 19;
						ushort end = 98;
						byte[] data = new byte[(28 - start) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, start * 2, data, 0, data.Length);
						WriteParamModbus(zarizeni, start, data);
						data = new byte[(end - 93) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, 186, data, 0, data.Length);
						WriteParamModbus(zarizeni, 93, data);
						ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						break;
					}
					// Three blocks are sent: registers 19..27 (18 bytes), 93..107 (30 bytes from
					// byte 186), and 173..189 ((190-173)*2 = 34 bytes from byte 346 = 173*2).
					case TYP.TMR:
					{
						ushort start = 19;
						ushort end = 190;
						byte[] data = new byte[(28 - start) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, start * 2, data, 0, data.Length);
						WriteParamModbus(zarizeni, start, data);
						data = new byte[30];
						Buffer.BlockCopy(zarizeni.RamModulu, 186, data, 0, data.Length);
						WriteParamModbus(zarizeni, 93, data);
						data = new byte[(end - 173) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, 346, data, 0, data.Length);
						WriteParamModbus(zarizeni, 173, data);
						ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						break;
					}
					// Seven 8-register blocks go out, one per input. i*16/2 is i*8, so block i
					// starts at register 32+i*8, for example 32, 40, …, 80, covering registers
					// 32..87.
					case TYP.AI7A:
					case TYP.AI7:
					{
						bool zapsano = false;
						byte[] data = new byte[16];
						for (int i = 0; i < 7; i++)
						{
							// The same 16-byte array is reused for every block; each
							// WriteParamModbus call finishes before the next copy overwrites it.
							Buffer.BlockCopy(zarizeni.RamModulu, (32 + i * 16 / 2) * 2, data, 0, 16);
							WriteParamModbus(zarizeni, (ushort)(32 + i * 16 / 2), data);
							zapsano = true;
						}
						if (zapsano)
						{
							ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						}
						break;
					}
					// Two blocks are sent: registers 64..185 ((186-64)*2 = 244 bytes from byte
					// 128), then 54 registers 316..369 (108 bytes from byte 632 = 316*2).
					case TYP.EXT1:
					case TYP.AI_ELCOR3:
					case TYP.AO_ELCOR3:
					case TYP.SRM:
					case TYP.EXT2:
					{
						ushort start = 64;
						ushort end = 370;
						byte[] data = new byte[(186 - start) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, start * 2, data, 0, data.Length);
						WriteParamModbus(zarizeni, start, data);
						data = new byte[108];
						Buffer.BlockCopy(zarizeni.RamModulu, 632, data, 0, data.Length);
						WriteParamModbus(zarizeni, 316, data);
						ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						break;
					}
					// Unlisted types get no register writes and no WRITEEEPROM command.
					default:
						break;
					}
				}
				catch (NackException ex)
				{
					// A transmitter error lets the user choose whether to continue. Answering No
					// aborts with BREAK; any other answer moves on to the next device.
					bool chybaVysilace = ex.Code == TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER;
					if (chybaVysilace)
					{
						bool prerusit = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, ex.Code, (MemoryStream)null, zarizeni.ModulNeodpovida())) == EventReturn.No;
						if (prerusit)
						{
							throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
						}
					}
					else
					{
						// A Modbus problem is rethrown with the device's tree-node text prepended
						// to a resource message. Other Nack codes are swallowed and the loop
						// continues.
						bool modbusProblem = ex.Code == TYPEERRORCOMMUNICATION.MODBUS_PROBLEM;
						if (modbusProblem)
						{
							throw new NackException(ex.Code, zarizeni.OwnerTreeNodeStructure.Text + dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040637473));
						}
					}
				}
			}
		}

		#endregion

		//Nalezení modulu v datech
		public static EntityModul NajdiModul(ANALOGDATA analog)
		{
			// analog.Parent must be a ZARIZENIDATA, and the choice depends only on that device's
			// Typ and the input number Vstup.
			var zarizeni = (ZARIZENIDATA)analog.Parent;
			EntityModul ret = null;
			switch (zarizeni.Typ)
			{
				// For these module types the analog input maps directly to the device's single
				// ModulInfo.
				case TYP.DIFTLAKELGAS:
				case TYP.TLAKELGAS:
				case TYP.TEPLOTAELGAS:
				case TYP.AI7A:
				case TYP.AI7:
				case TYP.EXT1:
				case TYP.AI_ELCOR3:
				case TYP.AO_ELCOR3:
				case TYP.SRM:
				case TYP.TEPLOTA_4W:
				case TYP.KOMBICIDLOELGAS:
				case TYP.EXT2:
					ret = zarizeni.ModulInfo;
					break;
				// The conditions below are evaluated in order with no early exit, so a later match
				// overwrites an earlier one. If none matches, the result stays null.
				case TYP.HWMELCOR2:
				case TYP.HWOPTIONMELCOR2:
				case TYP.HWMAXELCOR2:
				case TYP.HWNANOELCOR:
				case TYP.HWPICOELCOR:
				case TYP.HWOPTION2:
				case TYP.HWNANOELCOR3:
				case TYP.HWMELCOR3:
				case TYP.HWLITEELCOR3:
				case TYP.HWPICODATCOM:
					// Input 0 starts as the EEPROM pressure entity and input 1 as the flash
					// temperature entity, when present.
					if (zarizeni.AnalogEepromTlak != null && analog.Vstup == 0) ret = zarizeni.AnalogEepromTlak;
					if (zarizeni.AnalogFlashTeplota != null && analog.Vstup == 1) ret = zarizeni.AnalogFlashTeplota;
					
					// A combined pressure-temperature entity, when present, replaces both input 0
					// and input 1.
					if (zarizeni.AnalogEepromTlakTeplota != null && analog.Vstup == 0) ret = zarizeni.AnalogEepromTlakTeplota;
					if (zarizeni.AnalogEepromTlakTeplota != null && analog.Vstup == 1) ret = zarizeni.AnalogEepromTlakTeplota;
					
					if (zarizeni.AnalogFlashProud1 != null && analog.Vstup == 2) ret = zarizeni.AnalogFlashProud1;
					if (zarizeni.AnalogFlashProud2 != null && analog.Vstup == 3) ret = zarizeni.AnalogFlashProud2;
					// Proud3 and Proud4 share inputs 0 and 1. When present they win over the
					// pressure and temperature entities because they are checked later. Example:
					// with AnalogEepromTlak and AnalogFlashProud3 both set, input 0 returns
					// AnalogFlashProud3.
					if (zarizeni.AnalogFlashProud3 != null && analog.Vstup == 0) ret = zarizeni.AnalogFlashProud3;
					if (zarizeni.AnalogFlashProud4 != null && analog.Vstup == 1) ret = zarizeni.AnalogFlashProud4;
					
					// These last two checks compare Vstup with input numbers held in
					// AttribZarizeni rather than fixed constants, and they override every earlier
					// match. The Lite ELCOR3 assignment does not test for null.
					if (zarizeni.Typ == TYP.HWLITEELCOR3 && analog.Vstup == zarizeni.AttribZarizeni.Teplota) ret = zarizeni.FlashTeplotaLiteELCOR3;
					if (zarizeni.FlashBaromTlak != null && analog.Vstup == zarizeni.AttribZarizeni.BarTlak) ret = zarizeni.FlashBaromTlak;
					break;
				default:
					ret = null;
					break;
			}
			return ret;
		}

        /// <summary>
        /// Passing a null systemDataKonst makes the first pass read it from the device; later
        /// passes reuse that value.
        /// </summary>
        private void WriteParameters(TreeStructure treeStructure, SYSTEMDATAKONST systemDataKonst)
        {
            bool restartCom1;
            bool restartCom2;

            // The whole sequence repeats as long as a pass found a port needing master
            // reconfiguration. Every pass re-reads the device and redoes all checks.
            do
            {
                restartCom1 = false;
                restartCom2 = false;

                systemDataKonst = systemDataKonst ?? ReadSystemDataKonst();
                treeStructure.ListChyb.Clear();
                treeStructure.ListWarning.Clear();
                // The first check runs against the system constants only. Error and warning lists
                // are cleared before each check so that only that check's findings are counted.
                treeStructure.Check(systemDataKonst);
                if (treeStructure.ListChyb.Count > 0)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, treeStructure.ListChyb.ListMessages());
                }

                // Parameters are read from the device so the tree can be validated against the
                // device's own constants, and compared with them later.
                TreeStructure deviceParameters = ReadParameters(systemDataKonst).Param;
                treeStructure.ListChyb.Clear();
                treeStructure.ListWarning.Clear();
                treeStructure.Zkontroluj(deviceParameters.ConstParam);
                treeStructure.IsParametersForThisDevice(deviceParameters.ConstParam);
                if (treeStructure.ListChyb.Count > 0)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, treeStructure.ListChyb.ListMessages());
                }

                // Warnings do not stop the write unless the user answers No, which ends the whole
                // operation with BREAK.
                if (treeStructure.ListWarning.Count > 0)
                {
                    if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, (MemoryStream)null,
                        treeStructure.ListWarning.ListMessages() + "UNREADABLE_1" + ResourceString.GetString("UNREADABLE_2"))) == EventReturn.No)
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                    }
                }

                // Throws ERROR_SWITCH when the switch meaning is OCHRANAUPLNA and neither the
                // metrological nor the service switch is set. This applies to ELCOR3-capable
                // devices or the four listed constant types.
                if ((deviceParameters.ConstParam.Umi_ELCOR3 || deviceParameters.ConstParam.Typ.In(Enums.TYP.KONSTPICOELCOR, Enums.TYP.KONSTNANOELCOR, Enums.TYP.KONSTMELCOR2, Enums.TYP.KONSTMAXELCOR2))
                    && !deviceParameters.ConstParam.PrepinacMetrologicky && !deviceParameters.ConstParam.PrepinacServisni
                    && deviceParameters.SystemData.Bit_VyznamPrepinace == Enums.PREPINAC.OCHRANAUPLNA)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_SWITCH);
                }

                // Throws when the HASP variant is below 2, the tree marks a metrological
                // instrument, the device's metrological switch is off, and the device reports a
                // nonzero metrological measurand count that differs from the tree's.
                if ((int)AHoHASP.HASP.HaspInfo.VariantaSWProPouzitiHesla < 2
                    && treeStructure.SystemData.Attrib.MetrologickyPristroj
                    && !deviceParameters.ConstParam.PrepinacMetrologicky
                    && deviceParameters.SystemData.PocetZakladnichVelicin != 0
                    && treeStructure.SystemData.PocetZakladnichVelicin != deviceParameters.SystemData.PocetZakladnichVelicin)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.HAVE_NOT_ACCSESS_AUTHORITY_CHANGE_NUMBER_METROLOGICAL_MEASURANDS);
                }

                // A port needs restarting when the device does not have it as master but the tree
                // has devices on it.
                if (!deviceParameters.SystemData.Bit_1_MasterPort && treeStructure.JeZarizeniNaCOM1)
                {
                    restartCom1 = true;
                }

                if (!deviceParameters.SystemData.Bit_2_MasterPort && treeStructure.JeZarizeniNaCOM2)
                {
                    restartCom2 = true;
                }

                // Devices on a port marked for restart are skipped here, so their modules are
                // neither read nor rebuilt in this pass.
                foreach (ZARIZENIDATA zarizeni in treeStructure.ListOfZarizeni(null))
                {
                    if (zarizeni.Attrib.KomunikujiciZarizeni)
                    {
                        if ((zarizeni.Bit_PORT == Enums.ZARIZENIPORT.COM1 && restartCom1) || (zarizeni.Bit_PORT == Enums.ZARIZENIPORT.COM2 && restartCom2))
                        {
                            continue;
                        }

                        // On success the module is read from hardware and saved to the DT file
                        // before the tree's module data is rebuilt from it.
                        try
                        {
                            ReadModul(zarizeni, true);
                            SaveModulDT(requestFactory.pelmelioIIDevice.souborDT, zarizeni);
                        }
                        catch (Exception ex)
                        {
                            // Any failure asks the user. No aborts with BREAK. Otherwise the
                            // device is left unrebuilt, and the loop restarts the connection for
                            // the three instrument types or for transmitter or timeout Nack codes.
                            if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER, (MemoryStream)null, zarizeni.ModulNeodpovida())) == EventReturn.No)
                            {
                                throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                            }

                            if (zarizeni.Typ.In(Enums.TYP.PRISTROJELGAS2, Enums.TYP.PRISTROJMODBUS, Enums.TYP.PRISTROJOBECNY)
                                || (ex is NackException && ((NackException)ex).Code.In(Enums.TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER, Enums.TYPEERRORCOMMUNICATION.TIMEOUTERROR)))
                            {
                                Restart();
                            }
                            continue;
                        }

                        // The device's counterpart in deviceParameters is looked up by type,
                        // address and port.
                        treeStructure.RebuildModulyZarizeni(zarizeni, deviceParameters.FindZarizeni(zarizeni.Typ, zarizeni.Adresa, zarizeni.Bit_PORT), deviceParameters, false, false, false);
                        if (JePristrojPakistan(deviceParameters.ConstParam))
                        {
                            treeStructure.RebuildModulePakistan(zarizeni);
                        }
                    }
                }

                treeStructure.Zkontroluj(deviceParameters.ConstParam);
                treeStructure.CheckFW_MSP(deviceParameters.ConstParam, deviceParameters.Zarizeni_VerFW());
                treeStructure.CheckParametersModule(deviceParameters);
                treeStructure.CheckSpareValues();

                if (JePristrojPakistan(deviceParameters.ConstParam))
                {
                    treeStructure.CheckVyrobni(ReadSerialNumber());
                }

                // For ELCOR3 with a pending restart, the device's IR-head and port speeds and
                // protocols are copied into the tree so the check uses them. The clone taken
                // beforehand is then stored as the first node's Tag.
                if (deviceParameters.SystemData.Umi_ELCOR3 && (restartCom1 || restartCom2))
                {
                    SYSTEMDATA savedSystemData = (SYSTEMDATA)treeStructure.SystemData.Clone();
                    treeStructure.SystemData.Rychlost_IRHlavice = deviceParameters.SystemData.Rychlost_IRHlavice;
                    treeStructure.SystemData.Protokol_IRHlavice = deviceParameters.SystemData.Protokol_IRHlavice;
                    treeStructure.SystemData.Rychlost_0 = deviceParameters.SystemData.Rychlost_0;
                    treeStructure.SystemData.Protokol_0 = deviceParameters.SystemData.Protokol_0;
                    treeStructure.SystemData.Rychlost_1 = deviceParameters.SystemData.Rychlost_1;
                    treeStructure.SystemData.Protokol_1 = deviceParameters.SystemData.Protokol_1;
                    treeStructure.SystemData.Rychlost_2 = deviceParameters.SystemData.Rychlost_2;
                    treeStructure.SystemData.Protokol_2 = deviceParameters.SystemData.Protokol_2;
                    treeStructure.Check(deviceParameters.ConstParam);
                    treeStructure.Nodes[0].Tag = savedSystemData;
                }

                // The error and warning lists now hold the findings of all checks since the module
                // loop, and are handled as before.
                if (treeStructure.ListChyb.Count > 0)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, treeStructure.ListChyb.ListMessages());
                }

                if (treeStructure.ListWarning.Count > 0)
                {
                    if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, (MemoryStream)null,
                        treeStructure.ListWarning.ListMessages() + "UNREADABLE_1" + ResourceString.GetString("UNREADABLE_2"))) == EventReturn.No)
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                    }
                }

                treeStructure.RebuildModule();
                ConfigureMasterPorts(treeStructure, restartCom1, restartCom2);
                // changes is a bit mask compared against the device's parameters and used to build
                // every ApplyParameters mask below.
                uint changes = GetChangedParameters(treeStructure, deviceParameters);

                // For newer non-ELCOR3 devices of the listed types, bits 1 and 17 (0x20002) are
                // applied before the data write, even when they are zero.
                if (!deviceParameters.ConstParam.Umi_ELCOR3
                    && (deviceParameters.ConstParam.iVerzeSW >= 2d || deviceParameters.ConstParam.UmiBytCORTEX)
                    && deviceParameters.ConstParam.Typ.In(Enums.TYP.KONSTELCOR2, Enums.TYP.KONSTMELCOR2, Enums.TYP.KONSTMAXELCOR2, Enums.TYP.KONSTNANOELCOR, Enums.TYP.KONSTPICOELCOR, Enums.TYP.KONSTPICODATCOM))
                {
                    ApplyParameters(changes & 0x20002u);
                }

                // The device's constants are put into the tree before the save image is built, and
                // the device file's tree reference is updated after the write.
                treeStructure.ConstParam = deviceParameters.ConstParam;
                WriteParametersData(treeStructure.CreateParametersToSave(false).ToArray());
                requestFactory.pelmelioIIDevice.souborDT.treeStructure = treeStructure;

                // Older non-ELCOR3 devices without CORTEX get 0x4A (bits 1, 3 and 6). ELCOR3 gets
                // bit 3, and the rest get bits 3 and 6 with bits 1 and 17 removed. Example:
                // changes 0x20003 in the last branch gives 0x48|0x1 = 0x49.
                if (deviceParameters.ConstParam.iVerzeSW < 2d && !deviceParameters.ConstParam.UmiBytCORTEX && !deviceParameters.ConstParam.Umi_ELCOR3)
                {
                    ApplyParameters(0x4Au | changes);
                }
                else if (deviceParameters.ConstParam.Umi_ELCOR3)
                {
                    ApplyParameters(0x8u | changes);
                }
                else
                {
                    ApplyParameters(0x48u | (changes & ~0x20002u));
                }

                // When bits 1 or 17 changed on the listed newer types, they are applied again
                // after the write. Any protocol change is performed first.
                if (!deviceParameters.ConstParam.Umi_ELCOR3
                    && (deviceParameters.ConstParam.iVerzeSW >= 2d || deviceParameters.ConstParam.UmiBytCORTEX)
                    && (changes & 0x20002u) > 0u
                    && deviceParameters.ConstParam.Typ.In(Enums.TYP.KONSTELCOR2, Enums.TYP.KONSTMELCOR2, Enums.TYP.KONSTMAXELCOR2, Enums.TYP.KONSTNANOELCOR, Enums.TYP.KONSTPICOELCOR, Enums.TYP.KONSTPICODATCOM))
                {
                    if (treeStructure.SystemData.Protokol != deviceParameters.SystemData.Protokol)
                    {
                        // The address is replaced with the new protocol's default, and the port
                        // set to 0, only when the current address is the default for the current
                        // protocol, address and port.
                        if (JeDefaultAdresa(requestFactory.pelmelioIIDevice.ProtocolType, requestFactory.pelmelioIIDevice.Address.Value, requestFactory.pelmelioIIDevice.Port.Value))
                        {
                            requestFactory.pelmelioIIDevice.Address = DefaultAdresaProtokolu(treeStructure.SystemData.Protokol);
                            requestFactory.pelmelioIIDevice.Port = 0;
                        }
                        SwitchProtocol(treeStructure.SystemData.Protokol, 0, requestFactory.pelmelioIIDevice.Address, requestFactory.pelmelioIIDevice.Port);
                    }
                    ApplyParameters(changes & 0x20002u);
                }
            }
            while (restartCom1 || restartCom2);
        }


	}
}
