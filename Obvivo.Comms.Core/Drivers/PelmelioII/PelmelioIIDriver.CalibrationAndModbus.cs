/*
 * Calibrates one analog channel of a device. The operator enters reference values at several
 * points; for each one the device's current reading is fetched and a report line is added, then
 * gain (Digit) and offset are fitted, by least squares or offset only, and written back. Reads,
 * writes and commands are sent as Modbus frames: function 0x03 reads registers, 0x10 writes them
 * and 0x05 forces a coil. When ConstParam.Umi_ELCOR3 is set, a frame gets a 0x00 and port prefix
 * and goes through TunelForLPC8E; otherwise it goes through SpojovaciTunel80. Writing calibration
 * parameters first unlocks the device with a password derived from a value read from a register
 * that depends on the device type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
	public partial class PelmelioIIDriver : IDeviceDriver
	{
		/// <summary>
		/// report ze doměřování
		/// </summary>
		public void AppendReport(ref List<string> report, string format, float skutocna, float namerana)
		{
			// The two header lines are added only to an empty list, so the first data line gets
			// point number Count - 1 = 1, the next gets 2, and so on.
			if (report.Count == 0)
			{
				report.Add("Calibration report");
				report.Add("Point;Time;Actual;Meassure;Deviation;Deviation [%]");
			}
			if (string.IsNullOrEmpty(format))
			{
				// "u" is the universal sortable date/time pattern.
				format = "u";
			}
			float deviation = skutocna - namerana;
			// Deviation is taken relative to the actual value, e.g. actual 100 and measured 98
			// give 2 and 2 %. An actual value of 0 makes the float division give infinity or NaN.
			float deviationPercent = (float)(100d * deviation) / skutocna;
			report.Add(string.Format("{0};{1};{2:0.##};{3:0.##};{4:0.###};{5:0.####} %", new object[]
				{
					report.Count - 1,
					DateTime.Now.ToString(format),
					skutocna,
					namerana,
					deviation,
					deviationPercent
				}));
		}
		
		/// <summary>
		/// Je to hodnota v RAW vahach
		/// </summary>
		public bool JeRawHodnota(ANALOGDATA analog)
		{
			// These device types have their channel value read from a transmitter register over
			// Modbus; every other type is read from the READ_ACTUAL_VALUES response. The parent is
			// cast to ZARIZENIDATA, so any other parent type throws.
			return Enums.In<Enums.TYP>(((ZARIZENIDATA)analog.Parent).Typ, new Enums.TYP[]
			                           {
			                           	Enums.TYP.TLAKELGAS,
			                           	Enums.TYP.TEPLOTAELGAS,
			                           	Enums.TYP.TEPLOTA_4W,
			                           	Enums.TYP.KOMBICIDLOELGAS,
			                           	Enums.TYP.DIFTLAKELGAS,
			                           	Enums.TYP.AI7,
			                           	Enums.TYP.AI7A,
			                           	Enums.TYP.AI_ELCOR3,
			                           	Enums.TYP.EXT1,
			                           	Enums.TYP.EXT2
			                           });
		}

		/// <summary>
		/// Načíst aktualni hodnotu
		/// </summary>
		public float CtiActualnuHodnotu(ANALOGDATA analog, EntityModul modul)
		{
			ZARIZENIDATA zarizeni = (ZARIZENIDATA)analog.Parent;
			// Stays empty if no case matches or the read returns nothing, and an empty result is
			// turned into an error below.
			byte[] value = new byte[0];

			if (JeRawHodnota(analog))
			{
				switch (zarizeni.Typ)
				{
					case Enums.TYP.TLAKELGAS:
					case Enums.TYP.TEPLOTAELGAS:
					case Enums.TYP.TEPLOTA_4W:
					case Enums.TYP.KOMBICIDLOELGAS:
						// PELMELIO transmitters need a single-measure command and a 200 ms wait
						// before the actual value register holds a fresh reading.
						ForceSingleCoil(zarizeni, Enums.MODBUS_CODE.SINGLEMEASURE);
						Thread.Sleep(200);
						// The module gives a byte address, and halving it gives the register
						// address. Two registers (4 bytes) are requested, two registers per
						// request.
						value = ReadRamModbus(zarizeni, modul.AdresaActual(analog) / 2, 2, 2);
						break;
					case Enums.TYP.DIFTLAKELGAS:
					case Enums.TYP.AI7A:
					case Enums.TYP.AI7:
					case Enums.TYP.EXT1:
					case Enums.TYP.AI_ELCOR3:
					case Enums.TYP.EXT2:
						Thread.Sleep(200);
						value = ReadRamModbus(zarizeni, modul.AdresaActual(analog) / 2, 2, 2);
						break;
				}
				
				if (value.Length == 0)
				{
					CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT));
					throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
				}
				return PelmelioConvert.ProhodShort(value, 0);
				
			}
			else
			{
				// Reads a 16-bit value in machine byte order at byte 6 + AdrOkam of the response
				// array.
				return BitConverter.ToUInt16(VanillaExecute(COMMAND.READ_ACTUAL_VALUES, SUB_COMMAND.NONE, null).array, 6 + analog.AdrOkam);
			}
		}
		
		/// <summary>
		/// Zapíše korekci
		/// </summary>
		public void ZapisKalib(ANALOGDATA analog, EntityModul modul, float Digit, float Offset)
		{
			ZARIZENIDATA zarizeni = (ZARIZENIDATA)analog.Parent;

			// Updates the module's copy first, because KalibData then serializes the calibration
			// block from it and returns the byte address through the ref argument.
			modul.SetDigitOffset(analog, Digit, Offset);
			ushort adress = 0;
			byte[] data = modul.KalibData(analog, ref adress);
			switch (zarizeni.Typ)
			{
				case Enums.TYP.DIFTLAKELGAS:
				case Enums.TYP.AI7A:
				case Enums.TYP.TLAKELGAS:
				case Enums.TYP.TEPLOTAELGAS:
				case Enums.TYP.AI7:
				case Enums.TYP.EXT1:
				case Enums.TYP.AI_ELCOR3:
				case Enums.TYP.TEPLOTA_4W:
				case Enums.TYP.KOMBICIDLOELGAS:
				case Enums.TYP.EXT2:
					// Only these four types get a READEEPROM coil before the write. All Modbus
					// types then follow the same order: parameter write, WRITEEEPROM, a 200 ms
					// wait, then a single-measure command.
					if (zarizeni.Typ == Enums.TYP.EXT1 || zarizeni.Typ == Enums.TYP.EXT2 ||
					    zarizeni.Typ == Enums.TYP.AI_ELCOR3 || zarizeni.Typ == Enums.TYP.KOMBICIDLOELGAS)
					{
						ForceSingleCoil(zarizeni, Enums.MODBUS_CODE.READEEPROM);
					}

					WriteParamModbus(zarizeni, (ushort)(adress / 2), data);
					ForceSingleCoil(zarizeni, Enums.MODBUS_CODE.WRITEEEPROM);
					Thread.Sleep(200);
					ForceSingleCoil(zarizeni, Enums.MODBUS_CODE.SINGLEMEASURE);
					break;

				case Enums.TYP.HWMELCOR2:
				case Enums.TYP.HWOPTIONMELCOR2:
				case Enums.TYP.HWMAXELCOR2:
				case Enums.TYP.HWNANOELCOR:
				case Enums.TYP.HWPICOELCOR:
				case Enums.TYP.HWOPTION2:
				case Enums.TYP.HWNANOELCOR3:
				case Enums.TYP.HWMELCOR3:
				case Enums.TYP.HWLITEELCOR3:
				case Enums.TYP.HWPICOELCOR3:
				case Enums.TYP.HWPICODATCOM:
				case Enums.TYP.HWULTRAPICOELCOR3:
					// Types that appear in neither case list get no write.
					WriteEeprom8A(modul.AdresaCidla(analog), adress, data);
					break;
			}
		}

		/// <summary>
		/// Dodefinuje ANALOGDATA s hodnorami dostaveni
		/// </summary>
		public bool DostaveniAnalogovehoKanalu(ANALOGDATA analog, SUB_COMMAND sub_Command, ref List<string> report, string format)
		{
			// Digit and Offset start neutral (1 and 0); SetDigit and SetOffset receive the
			// calibration currently held in the module.
			float Digit = 1;
			float Offset = 0;
			float SetDigit = 1;
			float SetOffset = 0;

			float[] skutocna = new float[30];
			float[] namerana = new float[30];

			// The caller's list is replaced, so the report always starts with a fresh header.
			report = new List<string>();

			TreeStructure treeStructore = analog != null ? analog.OwnerTreeStructure : null;
			if (analog == null || analog.Parent == null || treeStructore?.ConstParam == null || treeStructore.Nodes[0].Nodes == null)
			{
				CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.NOT_FOUND_TRANSMITTER));
				throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
			}

			// Refuses to calibrate a base-quantity channel of a metrological instrument while the
			// metrological switch is off.
			if (!treeStructore.ConstParam.PrepinacMetrologicky &&
			    treeStructore.SystemData.Attrib.MetrologickyPristroj &&
			    ((ZARIZENIDATA)analog.Parent).Bit_ZakladniVelicina)
			{
				CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.ERROR_SWITCH));
				throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
			}

			if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.REALY_ADJUST_ANALOG)) == EventReturn.No)
			{
				throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
			}

			ReadModule((ZARIZENIDATA)analog.Parent, true);
			EntityModul Modul = NajdiModul(analog);

			Modul.GetDigitOffset(analog, ref SetDigit, ref SetOffset);

			// For these four types a neutral calibration (1, 0) is written first, so the readings
			// taken below are uncalibrated.
			if (Enums.In(analog.Parent.Typ, Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W,
			             Enums.TYP.KOMBICIDLOELGAS))
			{
				ZapisKalib(analog, Modul, Digit, Offset);
			}
			else
			{
				Digit = SetDigit;
				Offset = SetOffset;
			}

			int i;
			for (i = 0; i < adjustPointCounts[sub_Command]; i++)
			{
				// From the third point on, the operator is asked whether to continue. Declining
				// stops the loop and fits the points gathered so far. At most
				// adjustPointCounts[sub_Command] points are taken, and the arrays hold 30.
				if (i >= 2)
				{
					if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.REALY_ADJUST_ANALOG,
						null, ResourceString.GetString("ContinueMultiAdjust") + "\n\n" + ResourceString.GetString("SPokracovat"))) == EventReturn.No)
					{
						break;
					}
				}
				MyProgressChangedEventArgs Myargs = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ENTER_ADJUSTED_VALUE,
					null, string.Format(ResourceString.GetString("SZadejteHodnotuDostaveni"), i + 1));

				// Declining a value prompt writes the gain and offset read before this run back to
				// the device and reports success. Any points already entered are discarded.
				if (CallOnUserRequest(Myargs) == EventReturn.No)
				{
					Digit = SetDigit;
					Offset = SetOffset;
					ZapisKalib(analog, Modul, Digit, Offset);
					return true;
				}

				try
				{
					// Converts the entered engineering value into the raw scale, e.g. entry 150
					// with analog.Offset 50 and analog.Digit 2 gives 50. A DataObject that is not
					// a boxed float throws on the cast and ends the run as an invalid value.
					skutocna[i] = (float)((float)Myargs.DataObject - analog.Offset) / analog.Digit;
				}
				catch
				{
					CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.INVALID_VALUE));
					throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);

				}

				float f = CtiActualnuHodnotu(analog, Modul);
				// Measured values are brought into the same uncalibrated scale as the reference.
				// For the four PELMELIO transmitter types this uses Digit 1 and Offset 0, because
				// neutral values were written before the loop. For all other types it removes the
				// calibration read from the module.
				namerana[i] = (f - Offset) / Digit;

				// Consecutive measured points must differ by at least 1000 in raw scale. For
				// example 20000 followed by 20500 is rejected, and --i makes the loop prompt for
				// the same point again.
				if (i > 0 && Math.Abs(namerana[i - 1] - namerana[i]) < 1000)
				{
					this.CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.APPROXIMATION_ERROR));
					--i;
				}
				else
				{
					if (JeRawHodnota(analog))
					{
						// Report values are in engineering units. For raw types the reading is
						// first passed through the module's previous calibration (SetDigit,
						// SetOffset) and then through the channel's scale.
						AppendReport(ref report, format, (float)Myargs.DataObject, (f * SetDigit + SetOffset) * analog.Digit + analog.Offset);
					}
					else
					{
						AppendReport(ref report, format, (float)Myargs.DataObject, f * analog.Digit + analog.Offset);
					}
					
				}
			}
			
			// After the loop, i is the number of accepted points. With one point only the offset
			// is corrected, e.g. reference 1000 and measured 990 give Digit 1, Offset 10. With
			// zero points Digit and Offset keep their values from before the loop.
			if (i == 1)
			{
				Digit = 1;
				Offset = skutocna[0] - namerana[0];
			}

			// Least-squares line with measured as x and reference as y: Digit = (nΣxy −
			// ΣxΣy)/(nΣx² − (Σx)²), Offset = (ΣyΣx² − ΣxΣxy)/(same denominator). Points (1000,
			// 1010) and (3000, 3030) give a denominator of 4e6, Digit 1.01 and Offset 0.
			if (i >= 2)
			{
				float sum = 0;
				float sumsku = 0;
				float sum2 = 0;
				float sumsn = 0;

				for (int j = 0; j < i; j++)
				{
					sum += namerana[j];
					sumsku += skutocna[j];
					sum2 += namerana[j] * namerana[j];
					sumsn += skutocna[j] * namerana[j];
				}

				Digit = (i * sumsn - sum * sumsku) / (i * sum2 - sum * sum);
				Offset = (sumsku * sum2 - sum * sumsn) / (i * sum2 - sum * sum);
			}
			ZapisKalib(analog, Modul, Digit, Offset);
			return true;

		}

        // provede kroky zapise kalibrace pro Modbus
        internal void WriteParamModbus(ZARIZENIDATA zarizeni, ushort Address, byte[] data)
        {
            // Types not listed below keep the default 0x0077.
            ushort PasswordAddress = 0x0077;

            switch (zarizeni.Typ)
            {
                case Enums.TYP.TLAKELGAS:
                case Enums.TYP.TEPLOTAELGAS:
                case Enums.TYP.TEPLOTA_4W:
                    PasswordAddress = 0x0042;
                    break;
                case Enums.TYP.KOMBICIDLOELGAS:
                    PasswordAddress = 0x0083;
                    break;
                case Enums.TYP.DIFTLAKELGAS:
                    PasswordAddress = 0x006C;
                    break;
                case Enums.TYP.HWELCOR2:
                case Enums.TYP.HWDATCOM2:
                    PasswordAddress = 0x004A;
                    break;
                case Enums.TYP.HWDATCOMAMR2:
                case Enums.TYP.HWDATCOMAMR3:
                    PasswordAddress = 0x0053;
                    break;
                case Enums.TYP.DIO8:
                    PasswordAddress = 0x004A;
                    break;
                case Enums.TYP.AI7A:
                case Enums.TYP.AI7:
                    PasswordAddress = 0x0072;
                    break;
                case Enums.TYP.HWMELCOR2:
                case Enums.TYP.HWOPTIONMELCOR2:
                case Enums.TYP.HWMAXELCOR2:
                case Enums.TYP.HWNANOELCOR:
                case Enums.TYP.HWPICOELCOR:
                case Enums.TYP.HWOPTION2:
                case Enums.TYP.HWNANOELCOR3:
                case Enums.TYP.HWMELCOR3:
                case Enums.TYP.HWLITEELCOR3:
                case Enums.TYP.HWPICOELCOR3:
                case Enums.TYP.HWPICODATCOM:
                case Enums.TYP.ENCODER_NAMUR:
                case Enums.TYP.HWULTRAPICOELCOR3:
                    PasswordAddress = 0x0077;
                    break;
                case Enums.TYP.ENCODER_SCR:
                    PasswordAddress = 0x0021;
                    break;
                case Enums.TYP.ENCODER_HF:
                    PasswordAddress = 0x005A;
                    break;
                case Enums.TYP.INDEXER:
                case Enums.TYP.ENCODER_NAMUR3:
                case Enums.TYP.ENCODER_SCR3:
                case Enums.TYP.TMR:
                    PasswordAddress = 0x00BE;
                    break;
                case Enums.TYP.EXT1:
                case Enums.TYP.AI_ELCOR3:
                case Enums.TYP.AO_ELCOR3:
                case Enums.TYP.SRM:
                case Enums.TYP.EXT2:
                    PasswordAddress = 0x0176;
                    break;
            }

            // Unlock order: read two registers at the password address, convert them with
            // ProhodLong, pass the result to GenerHesloMODBUS, convert it back and write it to the
            // same address. Then the UNLOCKSERVICE coil is forced, and only after that is the
            // calibration data written.
            byte[] data1 = ReadRamModbus(zarizeni, PasswordAddress, 2, 2);

            uint Heslo = KeyManager.ClassKeyManager.CryptKeys.GenerHesloMODBUS(PelmelioConvert.ProhodLong(data1, 0));
            data1 = BitConverter.GetBytes(PelmelioConvert.ProhodLong(Heslo));
            WriteRamModbus(zarizeni, PasswordAddress, data1);

            ForceSingleCoil(zarizeni, Enums.MODBUS_CODE.UNLOCKSERVICE);

            WriteRamModbus(zarizeni, Address, data);
        }

        /// <summary>
        /// Cte z poctene pametiov casti
        /// </summary>
        public byte[] ReadRamModbus(ZARIZENIDATA zarizeni, uint Address, uint length, uint pageLength)
        {
            MemoryStream memory = new MemoryStream();
            progressInfo.Action = string.Format(ResourceString.GetString("SModul"), zarizeni.Nazev);

            // length and pageLength count 16-bit registers, and the loop runs until 2 × length
            // bytes are collected. It stops early on a null or short reply, or on a reply from
            // another slave address, and then returns only what it has, which may be empty.
            while (memory.Length < length * 2)
            {
                // Each request asks for at most pageLength registers and never more than remain.
                // For example, length 5 with pageLength 2 requests 2, then 2, then 1.
                pageLength = (uint)Math.Min(pageLength * 2, length * 2 - memory.Length) / 2;

                byte[] data;
                if (zarizeni.OwnerTreeStructure.ConstParam.Umi_ELCOR3)
                {
                    // Frame: 0x00, port, slave address, function 0x03, register address high/low,
                    // register count high/low.
                    data = new byte[] { 0x00, (byte)zarizeni.Bit_PORT, zarizeni.Adresa, 0x03, (byte)(Address / 256),
                    (byte)(Address % 256), (byte)(pageLength / 256), (byte)(pageLength % 256)};
                    data = TunelForLPC8E(data);
                }
                else
                {
                    data = new byte[] { zarizeni.Adresa, 0x03, (byte)(Address / 256),
                    (byte)(Address % 256), (byte)(pageLength / 256), (byte)(pageLength % 256)};
                    data = SpojovaciTunel80(data);
                }

                if (data == null || data.Length <= 2)
                    break;
                if (data[0] != zarizeni.Adresa)
                    break;

                // The reply is read as address, function, byte count, data. The data bytes are
                // appended, and the register address advances by byte count / 2.
                memory.Write(data, 3, data[2]);
                Address += (uint)data[2] / 2;
            }
            return memory.ToArray();
        }

        internal byte[] WriteRamModbus(ZARIZENIDATA zarizeni, uint Address, byte[] data)
        {
            if (zarizeni.OwnerTreeStructure.ConstParam.Umi_ELCOR3)
            {
                // The register count rounds an odd byte count up, e.g. 5 bytes gives 3 registers
                // with byte count 5. The tunnel's reply is returned to the caller.
                byte[] data2 = new byte[data.Length + 9];
                data2[0] = 0x00;
                data2[1] = (byte)zarizeni.Bit_PORT;
                data2[2] = zarizeni.Adresa;
                data2[3] = 0x10;
                data2[4] = (byte)(Address / 256);
                data2[5] = (byte)(Address % 256);
                data2[6] = (byte)((data.Length + 1) / 2 / 256);
                data2[7] = (byte)((data.Length + 1) / 2 % 256);
                data2[8] = (byte)(data.Length);
                Buffer.BlockCopy(data, 0, data2, 9, data.Length);
                return TunelForLPC8E(data2);
            }
            else
            {
                byte[] data2 = new byte[data.Length + 7];
                data2[0] = zarizeni.Adresa;
                data2[1] = 0x10;
                data2[2] = (byte)(Address / 256);
                data2[3] = (byte)(Address % 256);
                data2[4] = (byte)((data.Length + 1) / 2 / 256);
                data2[5] = (byte)((data.Length + 1) / 2 % 256);
                data2[6] = (byte)data.Length;
                Buffer.BlockCopy(data, 0, data2, 7, data.Length);
                return SpojovaciTunel80(data2);
            }
        }

        /// <summary>
        /// Prikazy v modbusu pro vadbuni cidla
        /// </summary>
        internal byte[] ForceSingleCoil(ZARIZENIDATA zarizeni, Enums.MODBUS_CODE prikaz)
        {
            byte[] data;
            if (zarizeni.OwnerTreeStructure.ConstParam.Umi_ELCOR3)
            {
                // Coil address high byte 0, low byte the command code, and value 0xFF00, which
                // switches the coil on in Modbus function 0x05.
                data = new byte[]
                {
                        0x00,
                        (byte)zarizeni.Bit_PORT,
                        zarizeni.Adresa,
                        0x05,
                        0x00,
                        (byte)prikaz,
                        0xff,
                        0x00
                };
                return TunelForLPC8E(data);
            }
            else
            {
                data = new byte[]{zarizeni.Adresa,
                        0x05,
                        0x00,
                        (byte)prikaz,
                        0xff,
                        0x00};
                return SpojovaciTunel80(data);
            }
        }

        /// <summary>
        /// Sends function 0x48 to slave address 0xF8. The payload is the serial number, four bytes
        /// converted by ProhodLong, followed by the new address byte.
        /// </summary>
        internal byte[] NewAddressTransmitter(ZARIZENIDATA zarizeni, uint serialNumber, byte address)
        {
            byte[] data;
            if (zarizeni.OwnerTreeStructure.ConstParam.Umi_ELCOR3)
            {
                data = new byte[] { 0x00, (byte)zarizeni.Bit_PORT, 0xf8, 0x48, 0, 0, 0, 0, address };
                Buffer.BlockCopy(BitConverter.GetBytes(PelmelioConvert.ProhodLong(serialNumber)), 0, data, 4, 4);
                return TunelForLPC8E(data);
            }
            else
            {
                data = new byte[] { 0xf8, 0x48, 0, 0, 0, 0, address };
                Buffer.BlockCopy(BitConverter.GetBytes(PelmelioConvert.ProhodLong(serialNumber)), 0, data, 2, 4);
                return SpojovaciTunel80(data);
            }
        }
	}
}
