/*
 * Builds and sends the PelmelioII firmware-update and device-service commands, one private method
 * per packet group. Each method sets progressInfo.Action to a status text, then packs its
 * arguments into a payload if it has any. It turns the payload into a request with requestFactory
 * and into command data with commandDataFactory, then runs that through deviceCommandExecutor with
 * a typed response object and returns a decoded field of that object. All methods share the
 * driver's progressInfo and factories, so each call overwrites the status text left by the
 * previous one.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        #region RemoteDownload
        /// <summary>
        /// Sends one remote-download sub-command and returns the decoded answer. With no address
        /// and no data, the packet is only the command byte and is sent once. Otherwise the packet
        /// is command byte, 32-bit address and data, and it is resent until the device echoes the
        /// same address. The second form needs both address and data, because it writes both
        /// without checking either.
        /// </summary>
        private RemoteDownloadAnswer RemoteDownload(Enums.REMOTE_DOWNLOAD command, ulong? address = null, byte[] data = null)
        {
            // Only the status text depends on the command here; the packet layout is chosen
            // further down by which optional arguments were given.
            switch (command)
            {
                case Enums.REMOTE_DOWNLOAD.IMAGE_CMD_VERIFY:
                case Enums.REMOTE_DOWNLOAD.IMAGE_CMD_READSTATUS:
                    progressInfo.Action = ResourceString.GetString("L_RD_VERFY_INTEG_FW");
                    break;

                case Enums.REMOTE_DOWNLOAD.IMAGE_CMD_ACTIVATE:
                    progressInfo.Action = ResourceString.GetString("L_RD_ACTIVATE_FW");
                    break;

                default:
                    // The text for transfer commands carries the current percent and the remaining
                    // time, so it is rebuilt on every block and follows progressInfo as it
                    // advances.
                    progressInfo.Action = ResourceString.GetString("L_DOWNLOAD_NEW_VERSION")
                        + " - " + "L_COMMUNICATION"
                        + " (" + progressInfo.Percent
                        + "%, " + "L_TIME_UNTIL_END" + ": " + progressInfo.TimeLeft.ToString("mm:ss") +")";
                    break;
            }

            BinaryWriter wr = new BinaryWriter(new MemoryStream());
            // Bare commands such as verify, read-status or activate take no payload, so a single
            // exchange is enough and the answer is not checked.
            if (!address.HasValue && data == null)
            {
                wr.Write((byte)command);
                PelmelioIIRemoteDownload75Response response = new PelmelioIIRemoteDownload75Response();
                ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(wr, PacketGroup.RemoteDownload75);
                ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.RemoteDownload75);
                deviceCommandExecutor.Execute(response, commandData, progressInfo);

                return response.Data;
            }
            else
            {
                wr.Write((byte)command);
                // The address goes out as a 4-byte little-endian value because BinaryWriter writes
                // little-endian, so 0x00012000 is sent as 00 20 01 00, right after the command
                // byte.
                wr.Write((uint)address);
                // The data bytes follow with no length prefix, so the packet length alone tells
                // the device how many bytes were written.
                wr.Write(data);

                PelmelioIIRemoteDownload75Response response = new PelmelioIIRemoteDownload75Response();
                ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(wr, PacketGroup.RemoteDownload75);
                ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.RemoteDownload75);

                int errorsCounter;
                // The loop makes up to MaxReadingErrorsCountInLine + 1 attempts, for example 3
                // when that limit is 2, and reuses the same request each time. It stops early once
                // the reply's adresa equals the sent address. A missing reply or missing Data
                // compares as unequal and counts as another attempt.
                for (errorsCounter = 0; errorsCounter < requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine+1; ++errorsCounter)
                {
                    deviceCommandExecutor.Execute(response, commandData, progressInfo);
                    if (address == response?.Data?.adresa)
                        break;
                }

                // When every attempt fails, the loop still falls through to here and the last
                // reply's Data is returned, so callers must check adresa themselves.
                return response.Data;
            }
        }
        #endregion

        #region DownloadFw01
        /// <summary>
        /// Writes one block of firmware at the given address and returns the raw reply bytes. The
        /// MCU type and OEM only select the status text, and the packet is the same for every
        /// target.
        /// </summary>
        private byte[] DownLoadFw01(uint address, byte[] data, TypLoadru mcuType, Enums.OEM_Version eOemName)
        {
            // The named main-board loader types share the default text with any unlisted type.
            switch (mcuType)
            {
                case TypLoadru.TypLoadru_HF:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_HF");
                    break;

                case TypLoadru.TypLoadru_IndexII:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_CPU");
                    break;

                case TypLoadru.TypLoadru_Mod_SCR:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_SCR_MOD");
                    break;

                case TypLoadru.TypLoadru_Mod_NAM:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_NAMUR_MOD");
                    break;

                case TypLoadru.TypLoadru_SRM:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_RADIO_MOD");
                    break;

                case TypLoadru.TypLoadru_EXT1:
                case TypLoadru.TypLoadru_EXT2:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_EXT");
                    break;

                case TypLoadru.TypLoadru_AI:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_AI_MOD");
                    break;

                case TypLoadru.TypLoadru_Mod_AO:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_AO_MOD");
                    break;

                case TypLoadru.TypLoadru_Mod_TMR:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_TMR_MOD");
                    break;

                case TypLoadru.TypLoadru_Elcor3:
                case TypLoadru.TypLoadru_ELCOR3lite:
                case TypLoadru.TypLoadru_ELC3_2:
                case TypLoadru.TypLoadru_picoEL3:
                case TypLoadru.TypLoadru_picoDAT:
                case TypLoadru.TypLoadru_E3L38:
                case TypLoadru.TypLoadru_picoEL3_2:
                default:
                    progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_FIRMWARE");
                    break;
            }

            // This runs after the switch so that, for the MIRINO OEM, it replaces the generic
            // extension-module text chosen above.
            if ((eOemName == Enums.OEM_Version.MIRINO) &&
                (Enums.In(mcuType, TypLoadru.TypLoadru_EXT1, TypLoadru.TypLoadru_EXT2)))
            {
                progressInfo.Action = ResourceString.GetString("L_LUNIS_WRITING_FW_FOR_EXT");
            }

            // Appended after the OEM override so that every variant ends with the current percent.
            progressInfo.Action += " - " + "L_COMMUNICATION"
                + " (" + progressInfo.Percent + "%)";

            BinaryWriter wr = new BinaryWriter(new MemoryStream());
            // The uint address is written as 4 little-endian bytes and the block follows directly,
            // with no length field between them.
            wr.Write(address);
            wr.Write(data);

            PelmelioIIDownloadFw01Response response = new PelmelioIIDownloadFw01Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(wr, PacketGroup.DownloadFw01);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.DownloadFw01);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.Data;
        }
        #endregion

        #region EndDownLoadFw02
        /// <summary>
        /// Closes the download by sending the caller's bytes unchanged as the whole payload, with
        /// no framing added here.
        /// </summary>
        private byte[] EndDownLoadFw02(byte[] data)
        {
            progressInfo.Action = ResourceString.GetString("L_RD_ACTIVATE_FW");

            PelmelioIIEndDownloadFw02Response response = new PelmelioIIEndDownloadFw02Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(data, PacketGroup.EndDownloadFw02);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.EndDownloadFw02);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.Data;
        }
        #endregion

        #region StartDownloadFw0D
        /// <summary>
        /// Asks the device to start a firmware download with no parameters and returns the JeLoader
        /// flag from the reply.
        /// </summary>
        private bool StartDownloadFw0D()
        {
            progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_FIRMWARE");

            PelmelioIIStartDownloadFw0DResponse response = new PelmelioIIStartDownloadFw0DResponse();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.StartDownloadFw0D);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.StartDownloadFw0D);
            // Any exception from the exchange is caught and returned as true, so the caller
            // proceeds exactly as if the reply had set JeLoader.
            try
            {
                deviceCommandExecutor.Execute(response, commandData, progressInfo);
            }
            catch
            {
                return true;
            }

            return response.JeLoader;
        }

        /// <summary>
        /// Starts a firmware download described by an image, and returns JeLoader. The payload is,
        /// in order, the raw name, one checksum, the load address, and a date/time. Unlike the
        /// parameterless overload, exceptions from the exchange reach the caller.
        /// </summary>
        private bool StartDownloadFw0D(ImageFW ImageFW, DATETIMEFabric dt)
        {
            progressInfo.Action = ResourceString.GetString("L_WRITING_FW_FOR_FIRMWARE");

            BinaryWriter wr = new BinaryWriter(new MemoryStream());
            wr.Write(ImageFW.nameFWRaw);
            // IsCRC32 picks which checksum field is sent, so the payload length depends on the
            // type of the chosen field.
            if (ImageFW.IsCRC32)
                wr.Write(ImageFW.CRC32);
            else
                wr.Write(ImageFW.CRC);
            
            wr.Write(ImageFW.address);

            // These flags are cleared on the caller's own dt object before it is serialized, so
            // the change stays visible to the caller after this method returns.
            dt.isActiveDST = false;
            dt.isSummerDST = false;
            // The date/time is appended into the same MemoryStream that wr writes to, after the
            // address, limited to the MIN_TIME_VALUE..MAX_TIME_VALUE range. The cast is valid
            // because wr was created over a MemoryStream above.
            dt.SerializeOnlyRange((MemoryStream)wr.BaseStream, Constants.MIN_TIME_VALUE, Constants.MAX_TIME_VALUE);

            PelmelioIIStartDownloadFw0DResponse response = new PelmelioIIStartDownloadFw0DResponse();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(wr, PacketGroup.StartDownloadFw0D);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.StartDownloadFw0D);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.JeLoader;
        }
        #endregion

        /// <summary>
        /// Reads the firmware identification with an empty request and returns the decoded
        /// IdentifikaceSW.
        /// </summary>
        private IdentifikaceSW ReadVersion04()
        {
            progressInfo.Action = ResourceString.GetString("L_READ_FW_VERSION");

            PelmelioIIReadVersion04Response response = new PelmelioIIReadVersion04Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadVersion04);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadVersion04);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.Data;
        }


        /// <summary>
        /// Returns the whole response object rather than one field, so callers read the stack CRC
        /// values they need from it. The status text is set to the key itself, without a
        /// ResourceString lookup.
        /// </summary>
        private PelmelioIIReadStackCRCResponse ReadStackCRC06()
        {
            progressInfo.Action = "L_RD_CRC_AREA";

            PelmelioIIReadStackCRCResponse response = new PelmelioIIReadStackCRCResponse();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadStackCRC06);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadStackCRC06);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response;
        }

        /// <summary>
        /// Sends an empty request and returns the UNIQUEL bytes decoded from the reply.
        /// </summary>
        private byte[] ReadUNIQUEL08()
        {
            progressInfo.Action = "L_RD_MUTCODES";

            PelmelioIIReadUNIQUELResponse response = new PelmelioIIReadUNIQUELResponse();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadUNIQUEL08);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadUNIQUEL08);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.UNIQUEL;
        }

        /// <summary>
        /// Sends the lock command with no payload and returns nothing, so the caller learns of a
        /// failure only through whatever deviceCommandExecutor does with a bad reply.
        /// </summary>
        private void WriteLockCode09()
        {
            progressInfo.Action = ResourceString.GetString("L_WR_MUTCODES");

            PelmelioIIUserDataLock09DResponse response = new PelmelioIIUserDataLock09DResponse();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.UserDataLock09);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.UserDataLock09);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
        }

        /// <summary>
        /// Opens a security session with a payload serialized from the device's hlaviceHIE and the
        /// board serial number. Both must already be loaded into pelmelioIIDevice before this is
        /// called.
        /// </summary>
        private void OpenSecuritySessionF07E()
        {
            progressInfo.Action = "L_WR_MUTOTEVRENI";

            MemoryStream strPW = new MemoryStream();
            OtevreniRelace pw = new OtevreniRelace();
            pw.hlavice = requestFactory.pelmelioIIDevice.hlaviceHIE;
            pw.deskaVC = requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky;
            pw.Serialize(strPW);

            PelmelioIIOpenSecuritySession90Response response = new PelmelioIIOpenSecuritySession90Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(strPW, PacketGroup.OpenSecuritySession90);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.OpenSecuritySession90);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
        }

        /// <summary>
        /// Sends anOption as a one-byte payload; the reply is used only to complete the exchange.
        /// </summary>
        private void StartCalibrationMode(byte anOption)
        {
            progressInfo.Action = ResourceString.GetString("L_SW_CALIBRATION_MODE");

            PelmelioIIStartCalibMode8DResponse response = new PelmelioIIStartCalibMode8DResponse();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(new byte[] {anOption}, PacketGroup.StartCalibMode8D);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.StartCalibMode8D);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
        }

        /// <summary>
        /// Sends an empty request and returns the table addresses (Adresy) decoded from the reply.
        /// </summary>
        private TabulkyKompresibility ReadTableAddress07()
        {
            progressInfo.Action = ResourceString.GetString("L_READ_AREAS_QUADRATIC_RELATION");

            PelmelioIIReadTableAddress07Response response = new PelmelioIIReadTableAddress07Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadTableAddress07);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadTableAddress07);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.Adresy;
        }

        /// <summary>
        /// Sends the caller's block descriptor unchanged and returns the raw memory bytes from the
        /// reply. It reuses the status text of the table-address read.
        /// </summary>
        private byte[] ReadRawMemory03(byte[] block)
        {
            progressInfo.Action = ResourceString.GetString("L_READ_AREAS_QUADRATIC_RELATION");

            PelmelioIIReadRawMemory03Response response = new PelmelioIIReadRawMemory03Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(block, PacketGroup.ReadRawMemory03);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadRawMemory03);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.Data;
        }

        /// <summary>
        /// Sends an empty request and returns the raw bytes of the reply.
        /// </summary>
        private byte[] ReadLastCode85()
        {
            progressInfo.Action = "L_RD_LAST_CODE";

            PelmelioIIReadLastCode85Response resp = new PelmelioIIReadLastCode85Response();
            ICommunicationRequest req = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadLastCode85);
            ICommunicationCommandData com = commandDataFactory.CreateCommandData(req, PacketGroup.ReadLastCode85);
            deviceCommandExecutor.Execute(resp, com, progressInfo);

            return resp.Data;
        }

        /// <summary>
        /// The response is built around anAddress, and its PointCompress is serialized as the
        /// request payload. The same PointCompress, filled from the reply, is what gets returned.
        /// </summary>
        private KompresibilitaJednobodova ReadPointCompress86(KompresibilitaJednobodova anAddress)
        {
            progressInfo.Action = ResourceString.GetString("L_READ_COMPRESSION_CURVE");

            PelmelioIIReadPointCompress86Response response = new PelmelioIIReadPointCompress86Response(anAddress);
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(response.PointCompress.Serialize(), PacketGroup.ReadPointCompress86);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadPointCompress86);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.PointCompress;
        }

        /// <summary>
        /// Sends the caller's bytes as the payload and returns the raw reply data.
        /// </summary>
        private byte[] ReadFwKeyboard93(byte[] anAddress)
        {
            progressInfo.Action = ResourceString.GetString("L_DEBUG_SW_TEST_KBD");

            PelmelioIIReadFwKeyboard93Response response = new PelmelioIIReadFwKeyboard93Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(anAddress, PacketGroup.ReadFwKeyboard93);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.ReadFwKeyboard93);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            return response.Data;
        }

        /// <summary>
        /// Runs a two-step exchange: first the caller's bytes, then a fixed two-byte request. A
        /// NackException with REFUSED_EXECUTE is thrown as soon as either step reports IsError, so
        /// the second step runs only after the first is accepted.
        /// </summary>
        private byte[] DownloadFWKeyboard84(byte[] anAddress)
        {
            progressInfo.Action = ResourceString.GetString("L_CHECK_WORK_KEYBOARD");

            PelmelioIIReadDownloadFwKeyboard84Response response = new PelmelioIIReadDownloadFwKeyboard84Response();
            ICommunicationRequest request = requestFactory.CreatePelmelioIIProtocol(anAddress, PacketGroup.DownloadFWKeyboard84);
            ICommunicationCommandData commandData = commandDataFactory.CreateCommandData(request, PacketGroup.DownloadFWKeyboard84);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            if (response.IsError)
            {
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE);
            }

            // The response object from the first step is reused, so the IsError check and the
            // returned Data below are read from it after the second exchange.
            request = requestFactory.CreatePelmelioIIProtocol(new byte[] { 0x02, 0x80 }, PacketGroup.DownloadFWKeyboard84);
            commandData = commandDataFactory.CreateCommandData(request, PacketGroup.DownloadFWKeyboard84);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);

            if (response.IsError)
            {
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE);
            }
            
            return response.Data;
        }
    }
}
