/*
 * Gives the PelmelioII driver its device-driver entry points, most of them thin wrappers. They put
 * their arguments in an object array, pass a COMMAND and SUB_COMMAND to ExecuteOperation, and take
 * constParam, memoryStream or dataObject from the structReadData it returns. Login and Logout pick
 * protocol-specific commands for VanillaExecute by the device's ProtocolType, and Login first
 * makes sure the device data file exists. Errors go into the shared lastException field:
 * SilentException and the Break_Operation methods set it, and Restart clears it. ModemAnswer
 * writes an ASCII line straight to the communication interface and polls for an expected reply.
 */
using KeyManager;
using System;
using System.Text;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver: IDeviceDriver
    {
        /// <summary>
        /// Ulozi sktruktoru modulu v Eval resp. do paketu pro flash
        /// </summary>
        public void SaveModulDT(ContentDT souborDT, ZARIZENIDATA zarizeni)
        {
            // Runtime pameti
            souborDT.otvorPodblok();

            // Sub-blocks are written between otvorPodblok and zatvorPodblok; this first one takes
            // the device's own Group as its ID instead of a fixed enum value.
            souborDT.zapisPodblok(zarizeni.Group, zarizeni.RamModulu);
            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashEncoderGWF, zarizeni.RamEncoder);

            // Does the same as the ?. calls below, written out: a null AnalogFlashTeplota passes
            // null as its data instead of throwing here.
            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashTeplotaPico, zarizeni.AnalogFlashTeplota == null ? null : zarizeni.AnalogFlashTeplota.Data);

            // Konfiguracni pameti
            souborDT.zapisPodblok(Enums.ID_Group.ID_EepromTeplota, zarizeni.FlashTeplotaLiteELCOR3?.Data);
            // Each optional memory the device lacks gives null data through ?., so SaveModulDT
            // itself does not fail on a device without these modules.
            souborDT.zapisPodblok(Enums.ID_Group.ID_EepromTlak, zarizeni.AnalogEepromTlak?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_EepromTlakTeplotaPico, zarizeni.AnalogEepromTlakTeplota?.Data);

            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashBaromTlak, zarizeni.FlashBaromTlak?.Data);
            
            souborDT.zapisPodblok(Enums.ID_Group.ID_AnalogFlashProud1, zarizeni.AnalogFlashProud1?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_AnalogFlashProud2, zarizeni.AnalogFlashProud2?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_AnalogFlashProud3, zarizeni.AnalogFlashProud3?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_AnalogFlashProud4, zarizeni.AnalogFlashProud4?.Data);

            souborDT.zapisPodblok(Enums.ID_Group.ID_VerzeFW_Klavesnice, zarizeni.Klavesnice?.Data);

            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashKorekcniCitac1, zarizeni.FlashKorekcniCitac1?.Data);
            souborDT.zapisPodblok(Enums.ID_Group.ID_FlashKorekcniCitac2, zarizeni.FlashKorekcniCitac2?.Data);
            
            souborDT.zapisPodblok(Enums.ID_Group.ID_KonfiguraceModulu, zarizeni.KonfiguraceModulu?.Data);
            
            // The block is closed with the InternalModbus80 group and the device type before Parse
            // is called with the same group, so Parse sees the finished sub-block set.
            souborDT.zatvorPodblok(PacketGroup.InternalModbus80, zarizeni.Typ);
            souborDT.Parse(PacketGroup.InternalModbus80);
        }


        /// <summary>
        /// Every step after login reads the device data file, so a device without one gets an
        /// empty file.
        /// </summary>
        private void checkParam()
        {
            // An existing file is kept, so repeated logins do not discard data already read into
            // it.
            requestFactory.pelmelioIIDevice.souborDT = requestFactory.pelmelioIIDevice.souborDT ?? new ContentDT();
        }

        /// <summary>
        /// Prihlaseni
        /// </summary>
        public void Login(COMMAND command, SUB_COMMAND subCommand)
        {
            // Runs before either login, so later steps get a non-null souborDT even for protocols
            // other than DSFG and DLMS, for which Login sends nothing.
            checkParam();

            // Spusteni prikazu
            if (this.requestFactory.pelmelioIIDevice.ProtocolType == Enums.PROTOCOLS.DSFG)
                VanillaExecute(COMMAND.DSFG_LOGIN, SUB_COMMAND.NONE, null);

            // ProtocolType holds a single enum value, so at most one of the two login commands is
            // sent.
            if (this.requestFactory.pelmelioIIDevice.ProtocolType == Enums.PROTOCOLS.DLMS)
                VanillaExecute(COMMAND.DLMS_LOGIN, SUB_COMMAND.NONE, null);
        }


        /// <summary>
        /// Odhlaseni
        /// </summary>
        public void Logout(COMMAND command, SUB_COMMAND subCommand)
        {
            // Zarizeni budem odhlasovat? Pokud je to Logout v ramci zapisu, tak ne.
            if (this.requestFactory.pelmelioIIDevice.ProtocolType == Enums.PROTOCOLS.DSFG
                && command != COMMAND.WRITE_PARAMETERS)
                VanillaExecute(COMMAND.DSFG_LOGOUT, SUB_COMMAND.NONE, null);

            // When Logout is called as part of WRITE_PARAMETERS, neither protocol sends a logout,
            // so the session stays open.
            if (this.requestFactory.pelmelioIIDevice.ProtocolType == Enums.PROTOCOLS.DLMS
                && command != COMMAND.WRITE_PARAMETERS)
                VanillaExecute(COMMAND.DLMS_LOGOUT, SUB_COMMAND.NONE, null);
        }

        /// <summary>
        /// Stores the error in both returnData and lastException, then calls Break_Operation, which
        /// closes the executor only when AutoConnect is set. With RaiseException the exception is
        /// rethrown after that cleanup; otherwise the caller gets returnData carrying the error.
        /// </summary>
        public structReadData SilentException(structReadData returnData, NackException ex)
        {
            returnData.error = lastException = ex;
            Break_Operation(ex);

            if (requestFactory.pelmelioIIDevice.RaiseException)
            {
                throw ex;
            }

            return returnData;
        }

        /// <summary>
        /// Wraps a bare error code in a NackException so both overloads follow the same path.
        /// </summary>
        public structReadData SilentException(structReadData returnData, Enums.TYPEERRORCOMMUNICATION NackCode)
        {
            return SilentException(returnData, new NackException(NackCode));
        }

        /// <summary>
        /// Sends tx with CRLF up to repeat times and appends each reply to rx_read, returning true
        /// once rx occurs anywhere in the accumulated text. With repeat 0 it sends nothing and
        /// returns false.
        /// </summary>
        public Boolean ModemAnswer(String tx, String rx, ref String rx_read, Byte repeat, Int32 timeout = 1000)
        {
            ICommunicationInterface _interface = deviceCommandExecutor.communicationCommandExecutor.CommunicationInterface;
            ILogger Logger = deviceCommandExecutor.communicationCommandExecutor.Logger;

            Byte[] tx_buffer;
            String rx_string = String.Empty;
            // The line ending is added once before the loop, so each retry resends the same line.
            tx += "\r\n";
            // The timeout is set on the shared interface and stays in effect after this method
            // returns.
            _interface.ReadTimeout = timeout;
            for (Int32 refresca = 0; refresca < repeat; refresca++)
            {
                if (tx.Length > 0)
                {
                    tx_buffer = Encoding.ASCII.GetBytes(tx);
                    // tx.Length works as the byte count because ASCII encoding yields one byte per
                    // character.
                    _interface.Write(tx_buffer, 0, tx.Length);
                    Logger?.WriteLog("Tx:" + tx);
                }
                Sleep(200);

                // Null characters are stripped and doubled line breaks collapsed before the reply
                // is logged and matched.
                rx_string = Encoding.ASCII.GetString(_interface.Read(0, 200)).Replace("\0", "").Replace("\r\n\r\n", "\r\n");

                // An empty read is logged, and also appended to rx_read, as a single CRLF.
                rx_string += rx_string.Length > 0 ? "" : "\r\n";
                Logger?.WriteLog("Rx:" + rx_string);
                Logger?.WriteLog("--------------------\r\n");
                // rx_read is never reset here, so text from earlier attempts or earlier calls
                // counts toward the match; for example "O" then "K" in two reads still matches
                // "OK".
                rx_read += rx_string;
                if (rx_read.IndexOf(rx) >= 0)
                {
                    return true;
                }

                // Together with the pause before reading, each failed attempt waits through two
                // Sleep(200) calls.
                Sleep(200);
            }
            return false;
        }

        public void Read_Dt_All()
        {
            ExecuteOperation(COMMAND.READ_DT_ALL, SUB_COMMAND.NONE, null);
        }

        public void Read_Dt_All_Lite()
        {
            ExecuteOperation(COMMAND.READ_DT_ALL_LITE, SUB_COMMAND.NONE, null);
        }

        public Obvivo.Comms.Core.DataFabric.PARAM.SYSTEMDATAKONST Read_Const_Parameters()
        {
            // Only the constParam part of the result is returned; any error carried in
            // structReadData is not passed to the caller.
            return ExecuteOperation(COMMAND.READ_PARAMETERS_KONST, SUB_COMMAND.NONE, null).constParam;
        }

        public System.IO.MemoryStream Read_ALL_Parameters()
        {
            return ExecuteOperation(COMMAND.READ_PARAMETERS_ALL, SUB_COMMAND.NONE, null).memoryStream;
        }

        public System.IO.MemoryStream Read_ALL_ActualValues()
        {
            return ExecuteOperation(COMMAND.READ_PARAMETERS_ACTUAL_VALUES, SUB_COMMAND.NONE, null).memoryStream;
        }

        /// <summary>
        /// Zapíše parametry do zaříadení
        /// </summary>
        /// <param name="newTreeStructure">Struktura-parametry</param>
        public void Write_Parameters(Obvivo.Comms.Core.DataFabric.PARAM.TreeStructure newTreeStructure)
        {
            // The command is WRITE_PARAMETERS, which is also the value that makes Logout skip
            // sending its logout.
            ExecuteOperation(COMMAND.WRITE_PARAMETERS, SUB_COMMAND.NONE, new object[] { newTreeStructure });
        }

        public void Write_Actual_Value(Obvivo.Comms.Core.DataFabric.PARAM.ActualNodeStructure actualNode, double value)
        {
            // A two-argument call binds to this overload rather than filling in the optional
            // parameter of the other one, and it passes Absolute explicitly.
            Write_Actual_Value(actualNode, value, Obvivo.Comms.Core.DataFabric.PARAM.ActualValueSetup.TYPEVALUE.Absolute);
        }

        /// <summary>
        /// Vorba aktuální hodnotu
        /// </summary>
        /// <param name="actualNode">Pozice v tabulce akutálních hodnot</param>
        /// <param name="value">Nova hodnota</param>
        /// <param name="typeValue">Druh operace. Absolutní zadání, pouze navyšit, pouze snížit, provést jednoduchou operaci</param>
        public void Write_Actual_Value(Obvivo.Comms.Core.DataFabric.PARAM.ActualNodeStructure actualNode, double value, Obvivo.Comms.Core.DataFabric.PARAM.ActualValueSetup.TYPEVALUE typeValue = Obvivo.Comms.Core.DataFabric.PARAM.ActualValueSetup.TYPEVALUE.Absolute)
        {
            // The array order (node, value, type) is the argument layout this command receives.
            ExecuteOperation(COMMAND.WRITE_VALUES, SUB_COMMAND.NONE, new object[] { actualNode, value, typeValue });
        }

        /// <remarks>Metoda spouští zadaný přikaz-příkaz</remarks>
        public void Execute_Command(COMMAND command, SUB_COMMAND subCommand = SUB_COMMAND.NONE)
        {
            ExecuteOperation(command, subCommand, null);
        }

        /// <remarks>MEtoda nastavi typ baterie</remarks>
        public void New_Battery(Enums.BATT_TYPE battType)
        {
            ExecuteOperation(COMMAND.NEW_BATTERY, SUB_COMMAND.NONE, new Object[] { battType });
        }

        public void New_Battery_Modem(Enums.BATT_TYPE battType)
        {
            ExecuteOperation(COMMAND.NEW_BATTERY_MODEM, SUB_COMMAND.NONE, new Object[] { battType });
        }

        public void Reset_Device()
        {
            ExecuteOperation(COMMAND.RESET, SUB_COMMAND.NONE, null);
        }

        public structReadData Download_FW(String fileName)
        {
            // Returns the whole structReadData, so the caller can check its error field after the
            // CPU firmware download.
            return ExecuteOperation(COMMAND.DOWNLOAD_FW, SUB_COMMAND.DOWNLOAD_FW_CPU, new Object[] { fileName });
        }

        /// <summary>
        /// Čte čas z Přístroje
        /// </summary>
        /// <returns>datetime - Čas přístroje</returns>
        /// <remarks>
        /// Vytvoří obrazek momomentalniho casu prepocitaneho na platnost technologie v ramci (1980 - 2108)
        /// </remarks>
        public DateTime Read_Time()
        {
            // The cast throws InvalidCastException if dataObject is another type, and a null
            // dataObject throws on .Time.
            return ((PelmelioIIReadTimestamp6CResponse)ExecuteOperation(COMMAND.READ_TIME, SUB_COMMAND.NONE, null).dataObject).Time.GetDateTime();
        }

        public PelmelioIIReadTimestamp6CResponse Read_Time_Ex()
        {
            return (PelmelioIIReadTimestamp6CResponse)ExecuteOperation(COMMAND.READ_TIME, SUB_COMMAND.NONE, null).dataObject;
        }

        /// <summary>
        /// Zapisuje čas uvnitř technologie v ramci (1980 - 2108), po zápisů čas sám poběží jako reálný. (Reálný čas je ekvivalentní lokalnímu času PC.)
        /// </summary>
        /// <param name="time">Čas</param>
        public void Write_Time(DateTime time)
        {
            ExecuteOperation(COMMAND.WRITE_TIME, SUB_COMMAND.NONE, new Object[] { new DataFabric.DATETIMEFabric(time) });
        }

        /// <summary>
        /// Zapíše plné heslo
        /// </summary>
        /// <param name="password">Plné heslo</param>
        public void WriteFullPassword(DataFabric.Password_ID password)
        {
            ExecuteOperation(COMMAND.WRITE_PASSWORD_6E, SUB_COMMAND.NONE, new Object[] { password });
        }

        public void WriteReadingPassword(DataFabric.Password_ID password)
        {
            ExecuteOperation(COMMAND.WRITE_PASSWORD_6F, SUB_COMMAND.NONE, new Object[] { password });
        }

        public void WriteGroupPasswords(PasswordsFabric passwords)
        {
            ExecuteOperation(COMMAND.WRITE_PASSWORDS, SUB_COMMAND.NONE, new Object[] { passwords });
        }

        public DataFabric.PasswordsFabric ReadPasswords(UInt16 ID, Byte count)
        {
            // ID is split low byte first; for example ID 0x1234 with count 5 gives {0x34, 0x12,
            // 5}.
            return (DataFabric.PasswordsFabric)ExecuteOperation(COMMAND.READ_PASSWORDS, SUB_COMMAND.NONE, new Object[] { new Byte[3] { ((byte)(ID & 0xFF)), ((byte)(ID >> 8)), count } }).dataObject;
        }

        public bool Connect()
        {
            // Returns true whenever the channel's Connect returns without throwing.
            this.GetChannel().Connect();

            return true;
        }

        public void Disconnect()
        {
            ICommunicationChannel channel = this.GetChannel();
            // Only a connected channel is disconnected, so a second Disconnect call does nothing.
            if (channel.Connected)
            {
                channel.Disconnect();
            }
        }

        public void Restart()
        {
            DeviceCommandExecutor commandExecutor = this.deviceCommandExecutor;
            // Clears the progress text and the last error on every call, but resets the executor
            // only if it has terminated.
            this.progressInfo.Action = "";
            lastException = null;
            if (commandExecutor.IsTerminated())
            {
                commandExecutor.Reset();
            }
        }

        public void Break_Operation(Exception ex = null)
        {
            // Keeps the first known error: an explicit ex wins, otherwise an earlier lastException
            // stays, and only if neither exists is a BREAK error created.
            lastException = ex ?? lastException ?? new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);

            // Without AutoConnect only the error is recorded and the executor stays open, unlike
            // Break_Operation_Immediately.
            if (requestFactory.pelmelioIIDevice.AutoConnect)
                deviceCommandExecutor.ForceClose();
        }

        public void Break_Operation_Immediately(Exception ex = null)
        {
            lastException = ex ?? lastException ?? new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
            // Closes the executor whatever AutoConnect is, then logs the user abort.
            deviceCommandExecutor.ForceClose();

            deviceCommandExecutor.communicationCommandExecutor.Logger?.WriteLog("Serial port closed. (Aborted by user)");
        }
    }
}
