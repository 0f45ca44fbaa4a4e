/*
 * Runs the driver's parameter, time, EEPROM, tunnel and status commands against the device. Each
 * method follows the same steps. It sets the progress text, builds a response object and wraps the
 * payload with requestFactory.CreatePelmelioIIProtocol under a PacketGroup. It then turns that
 * into command data and passes it to deviceCommandExecutor.Execute, which fills the response.
 * Multi-packet transfers reuse one response object and repeat until it reports 100 percent. The
 * constant-parameter read also gates the session on OEM edition, firmware version and a user
 * callback. A command sent by PelmelioIIWriteCommand63 is followed by status polling until the
 * device finishes its action.
 */
using System;
using System.Text;
using System.Linq;
using System.Runtime.CompilerServices;
using System.IO;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using Obvivo.Comms.Core.Drivers.ElgasII.ReadData;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using static AHoHASP.HASP;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
		//--------------------------------------------------
		///<summary>
		///Načte par. KONST
		///</summary>
        private SYSTEMDATAKONST ReadParamConst66()
        {
            // The progress text is set before the first packet, so the user sees it for the whole
            // transfer.
            progressInfo.Action = ResourceString.GetString(Enums.RESOURCESTRING.IDS_READ_ZD_CONST);
			// The chunk limit passed to the response is the device's MaxDataLength reduced by 32.
			PelmelioIIReadParamConst66Response response = new PelmelioIIReadParamConst66Response(requestFactory.pelmelioIIDevice.MaxDataLength - 32);

			// The same response object carries state across rounds: each Query() builds the
			// request for the next chunk, and Execute advances Percent. The loop ends only when
			// the response reports at least 100, and progress is updated after every chunk.
			do
			{
				ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(response.Query(), PacketGroup.ReadParamConst66);
				ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadParamConst66);
				deviceCommandExecutor.Execute(response, commandData, progressInfo);
				progressInfo.Start(response.Percent);
			} while (response.Percent < 100);


			// The log file name is made unique per device using ConstParam.VyrobniCisloPristroje,
			// taken from the block just read.
			deviceCommandExecutor.LogUniqueFileName(response.ConstParam.VyrobniCisloPristroje);

			// This is true when the running edition is GALRIVAN or DRESSER; the OEM check below
			// then accepts a device of either of those two OEMs.
			bool isGalrivanProgram = requestFactory.pelmelioIIDevice.ProgramOEM == Enums.OEM_Version.GALRIVAN || requestFactory.pelmelioIIDevice.ProgramOEM == Enums.OEM_Version.DRESSER;

			// The device is refused when this program edition does not match its OEM. A Pakistan
			// device needs a Pakistan setup or reader edition. A GALRIVAN or DRESSER edition
			// accepts a device of either of those two OEMs. Any other edition needs an exact OEM
			// match. The check applies only below the REED software variant, and only when
			// Constants.OEMKombinaceProgramPristroj accepts the device OEM.
			if (HaspInfo.VariantaSW < HaspInfo.Varianty.REED && Constants.OEMKombinaceProgramPristroj(response.ConstParam.oem) && (PARAM.JePristrojPakistan(response.ConstParam) && requestFactory.pelmelioIIDevice.ProgramOEM != Enums.OEM_Version.PAKISTAN_SETUP && requestFactory.pelmelioIIDevice.ProgramOEM != Enums.OEM_Version.PAKISTAN_READER || (!PARAM.JePristrojPakistan(response.ConstParam) && ((!isGalrivanProgram && requestFactory.pelmelioIIDevice.ProgramOEM != response.ConstParam.oem) || (isGalrivanProgram && response.ConstParam.oem != Enums.OEM_Version.GALRIVAN && response.ConstParam.oem != Enums.OEM_Version.DRESSER)))))
				throw new NackException(Enums.TYPEERRORCOMMUNICATION.DEVICE_DOESNT_SUPPORT);

			// The firmware version is compared with the limit in Constants.MaxVerzeSW, indexed by
			// TypSW. For example, if the limit is 5 and the device reports 6, the session stops.
			// When TypSW is TypSW_Unknown, the check and the array lookup are skipped.
			if (response.ConstParam.TypSW != TYPSW.TypSW_Unknown && response.ConstParam.iVerzeSW > Constants.MaxVerzeSW[(int)response.ConstParam.TypSW])
				throw new NackException(Enums.TYPEERRORCOMMUNICATION.FW_IS_NEWER_THEN_SW_PC);

			// The caller receives the constant parameters and can stop here: an answer of No
			// aborts with DEVICE_DOESNT_SUPPORT, and any other answer lets the read finish.
			if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.RECEIVED_CONST_PARAM, Enums.TYPEERRORCOMMUNICATION.NONE, null, response.ConstParam)) == EventReturn.No)
				throw new NackException(Enums.TYPEERRORCOMMUNICATION.DEVICE_DOESNT_SUPPORT);

			return response.ConstParam;
		}

		//--------------------------------------------------
		///<summary>
		///Načte par. z EEPROM programu
		///</summary>
        private PelmelioIIReadParameters60Response ReadParameters60(SYSTEMDATAKONST sC)
        {
			progressInfo.Action = ResourceString.GetString(Enums.RESOURCESTRING.IDS_READ_PARAM);
			// The response is built from the constant block sC together with the same chunk limit
			// as the constant read, so it depends on that block.
			PelmelioIIReadParameters60Response response = new PelmelioIIReadParameters60Response(sC, requestFactory.pelmelioIIDevice.MaxDataLength - 32);

			do
			{
				ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(response.Query(), PacketGroup.ReadParameters60);
				ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadParameters60);
				deviceCommandExecutor.Execute(response, commandData, progressInfo);
				progressInfo.Start(response.Percent);
			} while (response.Percent < 100);

			// The whole response object is returned, not just the parsed parameters.
			return response;
		}

		//--------------------------------------------------
		///<summary>
		///Zapíse par. do EEPROM programu
		///</summary>
        private void WriteParameters61(byte[] buffWrite)
        {
            progressInfo.Action = ResourceString.GetString(Enums.RESOURCESTRING.IDS_WRITE_DATA);
			// The response is seeded with the buffer to send. Each Query() yields the next piece
			// of buffWrite, sized by the chunk limit, until Percent reaches 100.
			PelmelioIIWriteParameters61Response response = new PelmelioIIWriteParameters61Response(buffWrite, requestFactory.pelmelioIIDevice.MaxDataLength - 32);

			do
			{
				ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(response.Query(), PacketGroup.WriteParameters61);
				ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteParameters61);
				deviceCommandExecutor.Execute(response, commandData, progressInfo);
				progressInfo.Start(response.Percent);
			} while (response.Percent < 100);
		}

		//--------------------------------------------------
		///<summary>
		///Nacte scada data
		///</summary>
        private SCADA ReadParametersSCADA70()
        {
            progressInfo.Action = ResourceString.GetString(Enums.RESOURCESTRING.IDS_READ_PARAM);
			// The SCADA block is read chunk by chunk with the same loop pattern, and only the
			// parsed scada object is returned.
			ReadParametersSCADA70Response response = new ReadParametersSCADA70Response(requestFactory.pelmelioIIDevice.MaxDataLength - 32);

			do
			{
				ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(response.Query(), PacketGroup.ReadParametersSCADA70);
				ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadParametersSCADA70);
				deviceCommandExecutor.Execute(response, commandData, progressInfo);
				progressInfo.Start(response.Percent);
			} while (response.Percent < 100);

			return response.scada;
		}


        
        //--------------------------------------------------
        ///<summary>
        ///Synchronizace casu
        ///</summary>
        private void PelmelioIISynchroTime71(SYNCHRONIZACECASU dtPC)
        {
			progressInfo.Action = ResourceString.GetString(Enums.RESOURCESTRING.IDS_SYNCHRONIZACE_CASU);
			// Time synchronisation is a single packet whose payload is dtPC.Serialize(). No chunk
			// loop is used, and progress is finished right after the reply.
			ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(dtPC.Serialize(), PacketGroup.SynchronTime71);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.SynchronTime71);
			deviceCommandExecutor.Execute(new PelmelioIIReadSynchronTime71Response(), commandData, progressInfo);
			progressInfo.Finish();
        }

        //--------------------------------------------------
		/// <summary>
		/// Prectu hodniu z prmetru v programu
		/// </summary>
        private object PelmelioIIReadSkupinaParameters79(byte lObjekt, byte lParametr)
        {
			progressInfo.Action = ResourceString.GetString(Enums.RESOURCESTRING.IDS_READ_PARAM);
			// Passing null as the value makes this a read: the response serialises only the object
			// and parameter numbers, and GetObject() returns what the reply held.
			ReadSkupinaParameters79Response response = new ReadSkupinaParameters79Response(lObjekt, lParametr, null);
			ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(response.Query(), PacketGroup.ReadSkupinaParameters79);
			ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadSkupinaParameters79);
			deviceCommandExecutor.Execute(response, commandData, progressInfo);
			return response.GetObject();
		}

		//--------------------------------------------------
		/// <summary>
		/// Zapisu hodnotu do programu
		/// </summary>
		private bool PelmelioIIWriteSkupinaParameters79(byte lObjekt, byte lParametr, object lPointer)
		{
			progressInfo.Action = ResourceString.GetString(Enums.RESOURCESTRING.IDS_WRITE_DATA);
			// The same response type serves writes here. It is built with the value to send, and
			// its Serialize() payload goes out under PacketGroup.WriteSkupinaParameters77.
			ReadSkupinaParameters79Response response = new ReadSkupinaParameters79Response(lObjekt, lParametr, lPointer);
			ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(response.Serialize(), PacketGroup.WriteSkupinaParameters77);
			ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteSkupinaParameters77);
			deviceCommandExecutor.Execute(response, commandData, progressInfo);
			// The device's acceptance status is returned to the caller rather than thrown.
			return response.Status;
		}

		//--------------------------------------------------
		/// <summary>
		/// Nacte TreeStructre z programu
		/// </summary>
        private Obvivo.Comms.Core.DataFabric.PARAM.TreeStructure ReadAllFromProgram(ZARIZENIDATA device)
		{
			try
			{
				// The tunnel to the device is opened first, and the three reads then run in a
				// fixed order: time, constants, then parameters.
				AppendTunel(device);
				VanillaExecute(COMMAND.READ_TIME, SUB_COMMAND.NONE, null);
				VanillaExecute(COMMAND.READ_PARAMETERS_KONST, SUB_COMMAND.NONE, null);
				VanillaExecute(COMMAND.READ_PARAMETERS, SUB_COMMAND.NONE, null);
			}
			catch (Exception ex)
			{
				// The tunnel is removed before the exception is passed on, so a failed read leaves
				// no tunnel open.
				RemoveTunel();
				throw ex;
			}

			// The parameter tree is taken from requestFactory.pelmelioIIDevice.Parameters before
			// RemoveTunel runs.
			TreeStructure data = requestFactory.pelmelioIIDevice.Parameters;
			RemoveTunel();

			// Zkontroluj is run only on a present tree; a null tree is returned unchanged.
			if (data != null)
				data.Zkontroluj(null);
			return data;
		}

        //-------------------------------------
        /// <summary>
        /// Ctu EEPROM programu
        /// </summary>
        private byte[] ReadEeprom89(byte memory, uint address, int lenght)
        {
            // The request is seven bytes: one memory byte, a four-byte address and a two-byte
            // length, little-endian as BinaryWriter writes them. For example, memory 1, address
            // 256 and length 16 give 01 00 01 00 00 10 00.
            BinaryWriter bw = new BinaryWriter(new MemoryStream());
            // The IDS_READ_EEPROM text has its placeholder filled with an empty string.
            progressInfo.Action = string.Format(ResourceString.GetString(Enums.RESOURCESTRING.IDS_READ_EEPROM), string.Empty);
            bw.Write(memory);
            bw.Write(address);
            // The length goes out as 16 bits, so only values from 0 to 65535 keep their value.
            bw.Write((UInt16)lenght);
            PelmelioIIReadEeprom89Response response = new PelmelioIIReadEeprom89Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(bw, PacketGroup.ReadEeprom89);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadEeprom89);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
			return response.Data;
        }

		//-------------------------------------
		/// <summary>
		/// Zapisuji EEPROM programu
		/// </summary>
		private byte[] WriteEeprom8A(byte memory, uint address, MemoryStream data)
        {
            // The header is the same seven bytes as in ReadEeprom89, followed by the data bytes.
            // The length field is data.Length cast to 16 bits.
            BinaryWriter bw = new BinaryWriter(new MemoryStream());
            bw.Write(memory);
            bw.Write(address);
            bw.Write((UInt16)data.Length);
            // ToArray writes the stream's whole contents, whatever its current Position is.
            bw.Write(data.ToArray());
            PelmelioIIWriteEeprom8AResponse response = new PelmelioIIWriteEeprom8AResponse();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(bw, PacketGroup.WriteEeprom8A);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteEeprom8A);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
			return response.Data;
        }

		//-------------------------------------
		/// <summary>
		/// Zapisuji EEPROM programu
		/// </summary>
		private byte[] WriteEeprom8A(byte memory, uint address, byte[] data)
		{
			// The array is wrapped in a MemoryStream so it can use the stream overload above.
			return WriteEeprom8A(memory, address, new MemoryStream(data));
		}

        //--------------------------------------------------
        /// <summary>
        /// Elcor simuluje modbus pres zpravy 80
        /// </summary>
        private byte[] SpojovaciTunel80(byte[] data)
        {
            // The tunnel payload is passed on unchanged and the raw reply bytes are returned.
            // Sleep(200) runs before every exchange.
            PelmelioIIInternalModbus80Response response = new PelmelioIIInternalModbus80Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(data, PacketGroup.InternalModbus80);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.InternalModbus80);
            Sleep(200);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            return response.Data;
        }

		//--------------------------------------------------
		/// <summary>
		/// Tunel pro LPC
		/// </summary>
		private byte[] TunelForLPC8E(byte[] data)
		{
			// This is the same pass-through as SpojovaciTunel80, under the Elcor3Tunnel8E packet
			// group and without the pause.
			PelmelioIIElcor3Tunnel8EResponse response = new PelmelioIIElcor3Tunnel8EResponse();
			ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(data, PacketGroup.Elcor3Tunnel8E);
			ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.Elcor3Tunnel8E);
			deviceCommandExecutor.Execute(response, commandData, progressInfo);
			return response.Data;
		}

        //--------------------------------------------------
        private PelmelioIIReadStatus62Response PelmelioIIReadStatus62()
        {
			progressInfo.Action = ResourceString.GetString(Enums.RESOURCESTRING.IDS_WAIT_FOR_READ_COMMAND); 
			var response = new PelmelioIIReadStatus62Response();
			// The status request carries no payload and is built once, so every poll round reuses
			// it.
			ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadStatus62);
			ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadStatus62);
            // Each round sleeps first and then reads, so even the first read waits for Sleep(800).
            // Polling continues while PROBIHAAKCE is set.
            do
            {
				Sleep(800);
				deviceCommandExecutor.Execute(response, commandData, progressInfo); 
            } while (response.DeviceStatus.PROBIHAAKCE);

			// Once the action has ended, a parameter-check failure is raised as an exception. Its
			// detail comes from DejTypChybyDoplneniKontrola, using the status and the current
			// parameter tree.
			if (response.DeviceStatus.CHYBAKONTROLYPARAMETRU)
				throw (new NackException(Enums.TYPEERRORCOMMUNICATION.CHYBAKONTROLYPARAMETRU, DejTypChybyDoplneniKontrola(response.DeviceStatus, requestFactory.pelmelioIIDevice.Parameters)));

            return response;
        }

        //--------------------------------------------------
        private DataFabric.StatusParam PelmelioIIWriteCommand63(uint command)
        {
            // The progress text depends on bits 0x2008 of the command. For example, 0x0008 AND
            // 0x2008 gives 0x0008, which selects the erase text, while 0x0001 gives 0, which
            // selects the write text plus the StatusParam list of the command's flags.
            progressInfo.Action = (command & 0x2008u) > 0
                ? ResourceString.GetString(Enums.RESOURCESTRING.IDS_ERASE_EEPROM_WAIT_FOR_READ_COMMAND) :
                ResourceString.GetString(Enums.RESOURCESTRING.IDS_WRITE_EEPROM_PROGRAM_WAIT_FOR_READ_COMMAND) + new StatusParam(command).StringList();
            PelmelioIIWriteCommand63Response response = new PelmelioIIWriteCommand63Response();
            // The command goes out as the four bytes from BitConverter.GetBytes, in the host's
            // byte order.
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(BitConverter.GetBytes(command), PacketGroup.WriteCommand63);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.WriteCommand63);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            // This method returns only after PelmelioIIReadStatus62 has seen the device finish, so
            // it blocks through the action and throws on a parameter-check error.
            return PelmelioIIReadStatus62().DeviceStatus;
        }


    } // end class PelmelioIIDriver
} // end namespace Obvivo.Comms.Core.Drivers.PelmelioII
