/*
 * Thin public wrappers for the driver. Nearly every read, write, password, battery, time and
 * firmware call passes a COMMAND, a SUB_COMMAND and a payload to ExecuteOperation. It then either
 * discards the result or returns one field of it: constParam, memoryStream or dataObject.
 * SilentException handles failures: it records the exception in dje_zXHURY9C2_ejd, breaks the
 * operation, and rethrows only when the device's RaiseException flag is set. Restart clears that
 * recorded error and the Action on dje_zT4RKAQWU_ejd. ModemAnswer is a separate send-and-poll loop
 * that works directly on the communication interface.
 */
#region namespace

using System;
using System.IO;
using System.Text;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Drivers.ElgasII.ReadData;
using Obvivo.Comms.Core.Logs;
#endregion

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {

        #region public methods

        /// <summary>
        /// Stores the exception both in the driver field and in returnData.error before breaking
        /// the operation. When RaiseException is false, the caller gets returnData back and must
        /// check error itself.
        /// </summary>
        public structReadData SilentException(structReadData returnData, NackException ex)
        {
            this.dje_zXHURY9C2_ejd = ex;
            returnData.error = ex;
            // Gets a non-null ex, so Break_Operation keeps exactly this exception. It may also
            // force-close the executor when AutoConnect is set.
            Break_Operation(ex);
            if (this.requestFactory.elgasIIDevice.RaiseException)
                throw ex;
            return returnData;
        }

        /// <summary>
        /// Wraps the error code in a NackException and goes through the same record, break and
        /// rethrow path.
        /// </summary>
        public structReadData SilentException(structReadData returnData, Enums.TYPEERRORCOMMUNICATION NackCode)
        {
            structReadData returnData2 = SilentException(returnData, new NackException(NackCode));
            return returnData2;
        }


        /// <summary>
        /// Tries up to repeat times to send tx and find rx in the reply text. rx_read is passed by
        /// ref and only appended to, so text the caller already holds also counts toward a match. A
        /// repeat of 0 returns false without sending anything.
        /// </summary>
        public bool ModemAnswer(string tx, string rx, ref string rx_read, byte repeat, int timeout = 1000)
        {
            string read = string.Empty, readByte = string.Empty;
            
            ICommunicationInterface communicationInterface = this.deviceCommandExecutor.communicationCommandExecutor.CommunicationInterface;
            ILogger logger = this.deviceCommandExecutor.communicationCommandExecutor.Logger;

            tx += Keyboard.Enter.GetChar();

            communicationInterface.ReadTimeout = timeout;
            for (int i = 0; i < repeat; i++)
            {
                if (tx.Length > 0)
                {
                    // The byte count is tx.Length, which matches the encoded buffer because ASCII
                    // encoding yields one byte per char.
                    communicationInterface.Write(Encoding.ASCII.GetBytes(tx), 0, tx.Length);
                    logger.WriteLog("T>MODEM: " + tx);
                }
                delay(200);
                // Reads up to 200 bytes, bounded by the ReadTimeout set before the loop.
                readByte = Encoding.ASCII.GetString(communicationInterface.Read(0, (byte)200));
                // Removes the platform newline sequence first, then turns any remaining line feeds
                // into the Enter char.
                read = readByte.Replace(Environment.NewLine, string.Empty).Replace(((char)10).ToString(), Keyboard.Enter.GetChar());
                // An empty read is logged and appended as a single Enter char, so each silent poll
                // still grows rx_read by one char.
                read += (read.Length > 0) ? string.Empty : Keyboard.Enter.GetChar();
                logger.WriteLog("R<MODEM: " + read);
                logger.WriteLog("------------------------------------------------------------------------");
                rx_read += read;
                // An empty rx matches at index 0, so the method returns true on the first pass.
                if (rx_read.IndexOf(rx) >= 0)
                    return true;
                // Runs only when nothing matched. Each failed pass costs at least 400 ms of delay
                // plus the read time, so a repeat of 3 costs at least 1.2 s.
                delay(200);
            }

            return false;
        }

        #region ALL Download Read

        public void Read_Dt_All()
        {
            // The result is discarded, so any failure shows up only through SilentException's
            // rethrow or the recorded error.
            structReadData returnData = ExecuteOperation(COMMAND.READ_DT_ALL, SUB_COMMAND.NONE, null);
        }

        public void Read_Dt_All_Lite()
        {
            structReadData returnData = ExecuteOperation(COMMAND.READ_DT_ALL_LITE, SUB_COMMAND.NONE, null);
        }

        #endregion

        #region Read_Parameters

        public SYSTEMDATAKONST Read_Const_Parameters()
        {
            SYSTEMDATAKONST returnData = ExecuteOperation(COMMAND.READ_PARAMETERS_KONST, SUB_COMMAND.NONE, null).constParam;
            return returnData;
        }

        public MemoryStream Read_ALL_Parameters()
        {
            MemoryStream returnData = ExecuteOperation(COMMAND.READ_PARAMETERS_ALL, SUB_COMMAND.NONE, null).memoryStream;
            return returnData;
        }

        public MemoryStream Read_ALL_ActualValues()
        {
            MemoryStream returnData = ExecuteOperation(COMMAND.READ_PARAMETERS_ACTUAL_VALUES, SUB_COMMAND.NONE, null).memoryStream;
            return returnData;
        }

        #endregion

        #region Write_Parameters

        public void Write_Parameters(TreeStructure newTreeStructure)
        {
            structReadData returnData = ExecuteOperation(COMMAND.WRITE_PARAMRTRS, SUB_COMMAND.NONE, newTreeStructure);
        }

        #endregion

        #region Write_Actual_Value

        public void Write_Actual_Value(ActualNodeStructure actualNode, double value)
        {
            // A two-argument call binds here rather than to the optional-parameter overload,
            // following C# overload rules. Both paths end up using Absolute.
            Write_Actual_Value(actualNode, value, ActualValueSetup.TYPEVALUE.Absolute);
        }

        public void Write_Actual_Value(ActualNodeStructure actualNode, double value,  ActualValueSetup.TYPEVALUE typeValue = ActualValueSetup.TYPEVALUE.Absolute)
        {
            structReadData returnData = ExecuteOperation(COMMAND.WRITE_ACTUAL_VALUES, SUB_COMMAND.NONE, actualNode, value, typeValue);
        }

        #endregion

        #region Power Down

        public void Execute_Command(COMMAND command, SUB_COMMAND subCommand = SUB_COMMAND.NONE)
        {
            structReadData returnData = ExecuteOperation(command, subCommand, null);
        }

        public void New_Battery(Enums.BATT_TYPE battType)
        {
            structReadData returnData = ExecuteOperation(COMMAND.BATTERY_CHANGE, SUB_COMMAND.NONE, battType);
        }

        public void New_Battery_Modem(Enums.BATT_TYPE battType)
        {
            structReadData returnData = ExecuteOperation(COMMAND.BATTERY_CHANGE_MODEM, SUB_COMMAND.NONE, battType);
        }

        #endregion

        #region ELG() Specific


        public void Reset_Device()
        {
            structReadData returnData = ExecuteOperation(COMMAND.RESET, SUB_COMMAND.NONE, null);
        }

        public structReadData Download_FW(string fileName)
        {
            structReadData readData = ExecuteOperation(COMMAND.DOWNLOAD_FW, SUB_COMMAND.DOWNLOAD_FW_CPU, fileName);
            return readData;
        }

        public DateTime Read_Time()
        {
            // The cast requires dataObject to hold an ElgasIIReadTimestamp6CResponse.
            DateTime returnData = ((ElgasIIReadTimestamp6CResponse)ExecuteOperation(COMMAND.READ_TIME, SUB_COMMAND.NONE, null).dataObject).Time.GetDateTime();
            return returnData;
        }

        public ElgasIIReadTimestamp6CResponse Read_Time_Ex()
        {
            ElgasIIReadTimestamp6CResponse returnData = (ElgasIIReadTimestamp6CResponse)ExecuteOperation(COMMAND.READ_TIME, SUB_COMMAND.NONE, null).dataObject;
            return returnData;
        }

        public void Write_Time(DateTime time)
        {
            structReadData returnData = ExecuteOperation(COMMAND.WRITE_TIME, SUB_COMMAND.NONE, new DATETIMEFabric(time));
        }


        public void WriteFullPassword(Password_ID password)
        {
            structReadData returnData = ExecuteOperation(COMMAND.WRITE_PASSWORD_FULL, SUB_COMMAND.NONE, password);
        }


        public void WriteReadingPassword(Password_ID password)
        {
            structReadData returnData = ExecuteOperation(COMMAND.WRITE_PASSWORD_READING, SUB_COMMAND.NONE, password);
        }

        public void WriteGroupPasswords(PasswordsFabric passwords)
        {
            structReadData returnData = ExecuteOperation(COMMAND.WRITE_PASSWORDS, SUB_COMMAND.NONE, passwords);
        }

        public PasswordsFabric ReadPasswords(ushort ID, byte count)
        {
            // Packs ID low byte first, then high byte, then count. For example, ID 0x0102 with
            // count 4 becomes {0x02, 0x01, 0x04}.
            PasswordsFabric returnData = (PasswordsFabric)ExecuteOperation(COMMAND.READ_PASSWORDS, SUB_COMMAND.NONE, new byte[] { (byte)ID, (byte)(ID >> 8), count }).dataObject;
            return returnData;
        }

        #endregion

        #region Communication

        public bool Connect()
        {
            GetChannel().Connect();
            // Returns true whenever the channel's Connect returns without throwing.
            return true;
        }

        public void Disconnect()
        {
            ICommunicationChannel comm = this.GetChannel();
            // The Connected check makes a repeated Disconnect call do nothing.
            if (comm.Connected)
                comm.Disconnect();
        }

        public void Restart()
        {
            DeviceCommandExecutor newCommand = this.deviceCommandExecutor;
            // Clearing the Action and the recorded error means later calls no longer see the
            // previous failure.
            this.dje_zT4RKAQWU_ejd.Action = String.Empty;
            this.dje_zXHURY9C2_ejd = null;

            // The executor is reset only if it reports itself terminated; otherwise it is left as
            // it is.
            if (newCommand.IsTerminated())
                newCommand.Reset();
        }

        #endregion

        #region Breaks

        public void Break_Operation(Exception ex = null)
        {
            // An explicit ex wins. Otherwise the error already recorded is kept, and only when
            // neither exists is a BREAK NackException created.
            this.dje_zXHURY9C2_ejd = ex ?? this.dje_zXHURY9C2_ejd ?? new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);

            // Without AutoConnect, the connection stays open and only the error is recorded.
            if (this.requestFactory.elgasIIDevice.AutoConnect)
                this.deviceCommandExecutor.ForceClose();
        }

        public void Break_Operation_Immediately(Exception ex = null)
        {
            this.dje_zXHURY9C2_ejd = ex ?? this.dje_zXHURY9C2_ejd ?? new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
            // Unlike Break_Operation, this always force-closes, whatever the AutoConnect setting.
            // The log call is skipped when Logger is null.
            this.deviceCommandExecutor.ForceClose();
            this.deviceCommandExecutor.communicationCommandExecutor.Logger?.WriteLog("ElgasIIDriver.BreakOperationImmediately()");
        }

        #endregion

        #endregion
    }
}
