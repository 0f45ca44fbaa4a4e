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

namespace Obvivo.Comms.Core.Drivers.ElgasII
{
	public partial class ElgasIIDriver : IDeviceDriver
	{

		#region private methods


		private void WriteModulParams(TreeStructure tree, bool com1, bool com2)
		{
			ZARIZENIDATA zarizeni;
			TYP typ;
			foreach (ZARIZENIDATA item in tree.ListOfZarizeni())
			{
				zarizeni = item;
				// Skips devices that are flagged as communicating and sit on a selected port; all
				// other devices are written, whichever port they are on.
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
				// Rebuilds the RAM image from ModulInfo so the slices below hold the current
				// parameters. Byte offset equals register number * 2.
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
						ushort start = 10;
						ushort end = 31;
						if (typ == TYP.DIO8)
						{
							start = 10;
							end = 31;
						}
						if (typ == TYP.HWMELCOR2 || typ == TYP.HWOPTIONMELCOR2 || typ == TYP.HWMAXELCOR2 || typ == TYP.HWNANOELCOR || typ == TYP.HWOPTION2 || typ == TYP.ENCODER_NAMUR)
						{
							start = 23;
							end = 49;
						}
						// Register range is start..end-1, two bytes per register. For example,
						// 23..49 sends 52 bytes taken from byte 46.
						byte[] data = new byte[(end - start) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, start * 2, data, 0, (end - start) * 2);
						WriteParamModbus(zarizeni, start, data);
						// EEPROM commit is sent only after every block is written. A NACK part-way
						// through skips the commit for this module.
						ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						break;
					}
					case TYP.ENCODER_SCR:
					case TYP.ENCODER_HF:
					case TYP.INDEXER:
					case TYP.ENCODER_SCR3:
					{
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
						if (typ == TYP.INDEXER || typ == TYP.ENCODER_SCR3)
						{
							start = 19;
							end = 98;
						}
						byte[] data = new byte[(end - start) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, start * 2, data, 0, (end - start) * 2);
						WriteParamModbus(zarizeni, start, data);
						bool isIndexer = zarizeni.Typ == TYP.INDEXER;
						if (isIndexer)
						{
							data = new byte[(end - start) * 2];
							// Second indexer block is the same length, 80 registers higher. For
							// example, 79 registers from register 99, taken from byte 198.
							Buffer.BlockCopy(zarizeni.RamModulu, (start + 80) * 2, data, 0, (end - start) * 2);
							WriteParamModbus(zarizeni, (ushort)(start + 80), data);
						}
						ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						break;
					}
					case TYP.ENCODER_NAMUR3:
					{
						ushort start = 19;
						ushort end = 98;
						// Two blocks are sent. Registers 19..27 (18 bytes) go first, then
						// registers 93..97 (10 bytes, from byte 186 = 93 * 2).
						byte[] data = new byte[(28 - start) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, start * 2, data, 0, data.Length);
						WriteParamModbus(zarizeni, start, data);
						data = new byte[(end - 93) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, 186, data, 0, data.Length);
						WriteParamModbus(zarizeni, 93, data);
						ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						break;
					}
					case TYP.TMR:
					{
						ushort start = 19;
						ushort end = 190;
						// Three blocks are sent. Registers 19..27 (18 bytes), then 93..107 (30
						// bytes from byte 186), then 173..189 (34 bytes from byte 346 = 173 * 2).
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
					case TYP.AI7A:
					case TYP.AI7:
					{
						bool zapsano = false;
						byte[] data = new byte[16];
						for (int i = 0; i < 7; i++)
						{
							Buffer.BlockCopy(zarizeni.RamModulu, 0, data, 0, 16);
							// The target moves in 8-register steps for inputs 0..6, giving
							// registers 32, 40, ... 80.
							WriteParamModbus(zarizeni, (ushort)(32 + i * 16 / 2), data);
							zapsano = true;
						}
						if (zapsano)
						{
							ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						}
						break;
					}
					case TYP.EXT1:
					case TYP.AI_ELCOR3:
					case TYP.AO_ELCOR3:
					case TYP.SRM:
					case TYP.EXT2:
					{
						ushort start = 64;
						ushort end = 370;
						// Registers 64..185 (244 bytes) are sent first. Then 54 registers from 316
						// (108 bytes, from byte 632) end exactly at register 370.
						byte[] data = new byte[(186 - start) * 2];
						Buffer.BlockCopy(zarizeni.RamModulu, start * 2, data, 0, data.Length);
						WriteParamModbus(zarizeni, start, data);
						data = new byte[108];
						Buffer.BlockCopy(zarizeni.RamModulu, 632, data, 0, data.Length);
						WriteParamModbus(zarizeni, 316, data);
						ForceSingleCoil(zarizeni, MODBUS_CODE.WRITEEEPROM);
						break;
					}
					default:
						break;
					}
				}
				catch (NackException ex)
				{
					// A transmitter error asks the user whether to go on. Answering No throws
					// BREAK and ends the whole loop. Any other answer moves on to the next device
					// without a commit for this one.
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
						// A Modbus problem is rethrown with the tree node text so the caller knows
						// which module failed. Other NACK codes fall through, and the loop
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
			// analog.Parent must be a ZARIZENIDATA, or the cast throws.
			var zarizeni = (ZARIZENIDATA)analog.Parent;
			EntityModul ret = null;
			switch (zarizeni.Typ)
			{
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
					// The checks run in order and a later match overrides an earlier one. On input
					// 0 or 1, a combined pressure/temperature entity replaces the separate ones,
					// and Proud3/Proud4 replace both.
					if (zarizeni.AnalogEepromTlak != null && analog.Vstup == 0) ret = zarizeni.AnalogEepromTlak;
					if (zarizeni.AnalogFlashTeplota != null && analog.Vstup == 1) ret = zarizeni.AnalogFlashTeplota;
					
					if (zarizeni.AnalogEepromTlakTeplota != null && analog.Vstup == 0) ret = zarizeni.AnalogEepromTlakTeplota;
					if (zarizeni.AnalogEepromTlakTeplota != null && analog.Vstup == 1) ret = zarizeni.AnalogEepromTlakTeplota;
					
					if (zarizeni.AnalogFlashProud1 != null && analog.Vstup == 2) ret = zarizeni.AnalogFlashProud1;
					if (zarizeni.AnalogFlashProud2 != null && analog.Vstup == 3) ret = zarizeni.AnalogFlashProud2;
					if (zarizeni.AnalogFlashProud3 != null && analog.Vstup == 0) ret = zarizeni.AnalogFlashProud3;
					if (zarizeni.AnalogFlashProud4 != null && analog.Vstup == 1) ret = zarizeni.AnalogFlashProud4;
					
					// Lite ELCOR3 temperature and barometric pressure are matched by configured
					// input number, not a fixed index. They are checked last, so they win over the
					// fixed-index matches.
					if (zarizeni.Typ == TYP.HWLITEELCOR3 && analog.Vstup == zarizeni.AttribZarizeni.Teplota) ret = zarizeni.FlashTeplotaLiteELCOR3;
					if (zarizeni.FlashBaromTlak != null && analog.Vstup == zarizeni.AttribZarizeni.BarTlak) ret = zarizeni.FlashBaromTlak;
					break;
				default:
					ret = null;
					break;
			}
			return ret;
		}


	}
}
