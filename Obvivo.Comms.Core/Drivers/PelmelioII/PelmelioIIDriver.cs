/*
 * Drives a DLMS meter through the Gurux client held by the request factory's device. It opens a
 * two-stage association, reads and writes object attributes, invokes object methods, and pushes
 * firmware images through the image transfer object. Every exchange goes through SendRequest,
 * which wraps each frame into a command for the executor and feeds the answer back to the Gurux
 * client. ReadObject, WriteObject, InvokeMethod and the download rely on the ciphering and frame
 * sizes that DlmsAssociate sets up, and DlmsRelease closes the HDLC link. The shared progressInfo
 * holds the action text and progress that every step updates, and the userRequest callback
 * supplies passwords and the activation time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Gurux.DLMS;
using Gurux.DLMS.Enums;
using Gurux.DLMS.Objects;
using Gurux.DLMS.Objects.Enums;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Protocols;

namespace Obvivo.Comms.Core.Drivers.PelmelioII {
	public partial class PelmelioIIDriver : IDeviceDriver {
		internal readonly PelmelioIIRequestFactory requestFactory;
		internal DeviceCommandExecutor deviceCommandExecutor;

		PelmelioIICommandDataFactory commandDataFactory;
		/// <summary>
		/// deviceBackup is a clone of the device taken in the constructor, so later changes to
		/// requestFactory.pelmelioIIDevice (MaxDataLength, DLMS settings) do not affect it.
		/// </summary>
		PelmelioIIDevice deviceBackup; [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] UserRequest userRequest;
		/// <summary>
		/// Maps each adjust subcommand to its number of points: one for one-point, two for
		/// two-point and thirty for multi-point.
		/// </summary>
		Dictionary<SUB_COMMAND, int> adjustPointCounts = new Dictionary<SUB_COMMAND, int> { { SUB_COMMAND.ONE_POINT_ADJUST, 1 }, { SUB_COMMAND.TWO_POINT_ADJUST, 2 }, { SUB_COMMAND.MULTI_POINT_ADJUST, 30 } };
		int baudRate = 38400;
		/// <summary>
		/// One progress object shared by every step; the association, release and download code
		/// overwrite its Action text and totals in turn.
		/// </summary>
		ProgressInfo progressInfo = new ProgressInfo(0, null, string.Empty);
		EventReturn eventReturn = EventReturn.No;
		Exception lastException = null;
		/// <summary>
		/// Cleared by the constructor when the interface replays a log file.
		/// </summary>
		public bool UseWait = true;

		public PelmelioIIDriver(IDeviceCommandExecutor deviceCommandExecutor, PelmelioIIRequestFactory requestFactory, PelmelioIICommandDataFactory commandDataFactory) {
			// The cast requires the concrete DeviceCommandExecutor, because this class reaches its
			// communicationCommandExecutor member; any other IDeviceCommandExecutor throws
			// InvalidCastException here.
			this.deviceCommandExecutor = (DeviceCommandExecutor)deviceCommandExecutor;
			this.requestFactory = requestFactory;
			this.commandDataFactory = commandDataFactory;
			this.deviceBackup = ((PelmelioIIDevice)requestFactory.pelmelioIIDevice.Clone());

			var communicationInterface = this.deviceCommandExecutor?.communicationCommandExecutor?.CommunicationInterface;
			if (communicationInterface != null) {
				// The interface's baud rate overrides the default of 38400 only when the executor
				// chain provides an interface.
				baudRate = communicationInterface.BaudRate;
				if (communicationInterface.Type == CommunicationInterfaceType.LogFile) {
					UseWait = false;
				}
			}
			if (requestFactory.pelmelioIIDevice.ConstParam != null) {
				// Log output is named after the meter's production number, but only when the
				// device already has its constant parameters.
				this.deviceCommandExecutor.LogUniqueFileName(requestFactory.pelmelioIIDevice.ConstParam.VyrobniCisloPristroje);
			}

		}



		int GetInstallerUserId(uint vyrCP) {
			var userId = 0;
			// Only the stored passwords from the second through the eleventh are considered
			// (Skip(1).Take(10)).
			var passwords = KeyManager.ClassKeyManager.LoadPasswords(KeyManager.EnumKey.PelmelioSuperuser, vyrCP).Skip(1).Take(10).ToArray();
			// The password prompt is shown only when at least one of those passwords differs from
			// a fixed encoded string. Otherwise userId stays 0 and the method fails below.
			if (passwords.Any(x => x != Encoding.ASCII.GetString(StaticScriptPelmelio.dje_zFTNWDNGZ_ejd(new byte[] { 0xE2, 0x8C, 0x90, 0x1E, 0x7D }))) == true) {
				var args = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ENTER_PASSWORD);
				// Answering No to the prompt aborts with BREAK instead of the COMMAND_NOT_EXECUTED
				// error further down.
				if (userRequest?.Invoke(this, args) == EventReturn.No) throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
				if (args.DataObject is Password_ID) {
					var pwd = ((Password_ID)args.DataObject).Password;
					if (passwords.Any(x => x == pwd)) {
						// The user id is the first two characters of the matching password read as
						// hex; for example a password starting with "1A" gives user id 26.
						userId = Convert.ToInt32(pwd.Substring(0, 2), 16);
					}
				}
			}
			// Zero covers every failure: no prompt, an answer that is not a Password_ID, no
			// matching password, or a password starting with "00". The user is told before the
			// exception is thrown.
			if (userId == 0) {
				CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.COMMAND_NOT_EXECUTED, streamDat: null, dataObject: ResourceString.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040529172))));
				throw new NackException(Enums.TYPEERRORCOMMUNICATION.COMMAND_NOT_EXECUTED);
			}
			// The key cache is cleared only after a user id has been found.
			KeyManager.ClassKeyManager.ClearCache();
			return userId;
		}



		/// <summary>
		/// With a confirmed service class, the request is sent and the reply parsed into result.
		/// While Gurux reports more data, a receiver-ready frame is sent next. The loop allows at
		/// most eleven exchanges: the first, plus ten while retryCount counts down from 10 to 1.
		/// </summary>
		GXReplyData SendRequest(byte[] cryin) {
			var result = new GXReplyData(); ;
			var DLMS = requestFactory.pelmelioIIDevice.DLMS;
			var retryCount=10;
			if (cryin != null) {
				try {

					if (DLMS.Client.ServiceClass == Gurux.DLMS.Enums.ServiceClass.Confirmed) {
						GXReplyData notify = new GXReplyData();
						do {
							var dataReply = new ReadData.DSFGNative();
							var cmdr = new PelmelioIIRequestBase(cryin);
							var commandData = commandDataFactory.CreateCommandData(cmdr, PacketGroup.None);
							deviceCommandExecutor.Execute(dataReply, commandData, progressInfo);
							DLMS.Client.GetData(dataReply.Data, result, notify);
							if (result.IsMoreData) {
								cryin = DLMS.Client.ReceiverReady(result);
							}
						} while (result.IsMoreData && retryCount-- > 0);
					} else {
						// An unconfirmed request is only written, so the returned result carries
						// no reply data.
						deviceCommandExecutor.Write(cryin);
					}
				}
				catch (System.Exception e) {
					if (e is System.Net.Sockets.SocketException) {
						// A socket failure is turned into error 250 on the reply, so callers see
						// it through reply.Error and their retry loops, not as an exception. Every
						// other exception propagates.
						result.Error = 250;
					}
					else {
						throw e;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sends each frame of a multi-frame request in order and returns only the last reply; an
		/// empty array gives an empty GXReplyData.
		/// </summary>
		GXReplyData SendRequest(byte[][] cryin) {
			GXReplyData result = new GXReplyData();
			foreach (var cry in cryin) {
				result = SendRequest(cry);
			}
			return result;
		}

		/// <summary>
		/// Decodes a GPRS registration frame that arrives in wrapper format and packs it into a
		/// REGISTRACEGPRSDATA record for the DLMS protocol.
		/// </summary>
		public REGISTRACEGPRSDATA DLMSCryOut(byte[] cryout) {
			Protocols.DLMSProtocol DLMS = new Protocols.DLMSProtocol();
			GXReplyData reply = new GXReplyData();
			var header = new GXReplyData();

			// The serial is read from bytes 12 to 16 taken in reverse, each printed as two hex
			// digits and parsed as decimal. For example bytes 01 02 03 04 05 give "0504030201", i.e.
			// serial 504030201.
			var serial = uint.Parse(string.Concat(cryout.Skip(12).Take(5).Reverse().Select(x => x.ToString("X2"))));
			// The frame is deciphered with a key derived from that serial through a fresh
			// DLMSProtocol, so the device's own client state is untouched.
			var key = dje_zEDMYHT84ZYEA9FQ_ejd(serial);
			DLMS.Sifrovany(DLMS.GetTitle(), key, DLMS.Key);
			DLMS.Client.InterfaceType = Gurux.DLMS.Enums.InterfaceType.WRAPPER;
			// The frame is parsed as a notification, so its payload lands in header (the notify
			// reply), and that is what is returned as Data.
			DLMS.Client.GetData(cryout, reply, header);
			return new REGISTRACEGPRSDATA {
				Verze = 3,
				GUIDRouterPELMELIO = Constants.GUIDRouterPelmelio,
				Protokol = Enums.PROTOCOLS.DLMS,
				Adresa1 = 0,
				Adresa2 = 0,
				VyrobniCisloPristroje = serial,
				Data = header.Data.Array()
			};
		}


		void DlmsAssociate() {
			// The association has two stages. First it connects without ciphering and reads the
			// serial and the invocation counter, then it disconnects. It then reconnects ciphered
			// with the key derived from that serial.
			progressInfo.Action = ResourceString.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040645465));

			var DLMS = requestFactory.pelmelioIIDevice.DLMS;
			var cli = requestFactory.pelmelioIIDevice.DLMS.Client;

			DLMS.Nesifrovany();
			// IsNative stays true for the whole association and is cleared at the end.
			DLMS.IsNative = true;
			DLMS.Key = requestFactory.pelmelioIIDevice.ID_KEY;
			// A serial link uses HDLC framing and every other link uses the wrapper.
			cli.InterfaceType = this.deviceCommandExecutor.communicationCommandExecutor.IsSerial ? Gurux.DLMS.Enums.InterfaceType.HDLC : Gurux.DLMS.Enums.InterfaceType.WRAPPER;
			GXReplyData reply = SendRequest(cli.SNRMRequest());


			cli.ParseUAResponse(reply.Data);

			reply = SendRequest(cli.AARQRequest());
			cli.ParseAAREResponse(reply.Data);

			reply = SendRequest(cli.Read(DLMS.DeviceVyrC, 2));
			// The meter serial read in the plain session is used to derive the ciphering key and,
			// for the installer key, the user id.
			var serial = (uint)reply.Value;
			var dlmsKey = dje_zEDMYHT84ZYEA9FQ_ejd(serial);

			reply = SendRequest(cli.Read(DLMS.InvocationCounter(), 2));
			// The next ciphered request must use a counter above the one the meter last saw, hence
			// the value read plus one.
			cli.Ciphering.InvocationCounter = (uint)(reply.Value) + 1;
			SendRequest(cli.DisconnectRequest(true));
			DLMS.Sifrovany(DLMS.GetTitle(), dlmsKey, requestFactory.pelmelioIIDevice.ID_KEY);
			// Both HDLC frame sizes are capped at 512, or lower if the device's MaxDataLength is
			// smaller. The UA response that follows may change them.
			cli.HdlcSettings.MaxInfoRX = cli.HdlcSettings.MaxInfoTX = (ushort)Math.Min(requestFactory.pelmelioIIDevice.MaxDataLength, 512);

			reply = SendRequest(cli.SNRMRequest());
			cli.ParseUAResponse(reply.Data);
			// Only the installer key needs a user id and the extra application-association step.
			// For other keys the session is opened with the SNRM/UA exchange alone.
			if ((Enums.DLMS_KEY)DLMS.Key == Enums.DLMS_KEY.INSTALLER) {
				cli.UserId = GetInstallerUserId(serial);
				reply = SendRequest(cli.AARQRequest());
				cli.ParseAAREResponse(reply.Data);
				reply = SendRequest(cli.GetApplicationAssociationRequest());
				cli.ParseApplicationAssociationResponse(reply.Data);
			}
			DLMS.IsNative = false;
			// The payload size is what remains of the negotiated transmit size after 105 bytes;
			// for example, a MaxInfoTX of 512 gives a MaxDataLength of 407.
			requestFactory.pelmelioIIDevice.MaxDataLength = cli.HdlcSettings.MaxInfoTX - 105;
		}

		void DlmsRelease() {
			progressInfo.Action = ResourceString.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040645454));
			var DLMS = requestFactory.pelmelioIIDevice.DLMS;
			DLMS.IsNative = true;
			// A disconnect is sent only on HDLC. A wrapper session sends nothing, and IsNative is
			// left true either way.
			if (DLMS.Client.InterfaceType == Gurux.DLMS.Enums.InterfaceType.HDLC) {
				SendRequest(DLMS.Client.DisconnectRequest(true));
			}
		}

		GXReplyData ReadObject(GXDLMSObject target, int attributeIndex) {
			var DLMS = requestFactory.pelmelioIIDevice.DLMS;
			var cli = DLMS.Client;

			GXReplyData reply = null;
			var counter = 0;
			// The read is repeated up to MaxReadingErrorsCountInLine times, but only on non-serial
			// links. A serial link stops after the first attempt whatever the error.
			while (counter < requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine) {
				var cryouts = cli.Read(target, attributeIndex);
				reply = SendRequest(cryouts);

				if (deviceCommandExecutor.communicationCommandExecutor.IsSerial || reply.Error == 0) {
					break;
				}
				counter++;
			}
			// UpdateValue stores the reply value in the target's attribute. This is how
			// ReadImageTransferStatus and the download loop see the value on the object itself.
			cli.UpdateValue(target, attributeIndex, reply.Value);


			if (reply.Error != 0) {
				throw new System.Exception(reply.ErrorMessage);
			}
			return reply;
		}
		ImageTransferStatus ReadImageTransferStatus(GXDLMSImageTransfer obj) {
			ReadObject(obj, Obvivo.Comms.Core.Protocols.DLMSProtocol.ImageTransfer_Status);
			return obj.ImageTransferStatus;
		}


		/// <summary>
		/// Same retry rules as ReadObject. The written value comes from the target's attribute, so
		/// callers set that property before calling.
		/// </summary>
		GXReplyData WriteObject(GXDLMSObject target, int attributeIndex) {
			var DLMS = requestFactory.pelmelioIIDevice.DLMS;
			var cli = DLMS.Client;

			GXReplyData reply = null;
			var counter = 0;
			while (counter < requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine) {
				var cryouts = cli.Write(target, attributeIndex);
				reply = SendRequest(cryouts);

				if (deviceCommandExecutor.communicationCommandExecutor.IsSerial || reply.Error == 0) {
					break;
				}
				counter++;
			}

			if (reply.Error != 0) {
				throw new System.Exception(reply.ErrorMessage);
			}
			return reply;
		}

		GXReplyData InvokeMethod(GXDLMSObject target, int attributeIndex, object parameters, DataType dataType) {
			var DLMS = requestFactory.pelmelioIIDevice.DLMS;
			var cli = DLMS.Client;

			GXReplyData reply = null;
			var counter = 0;
			while (counter < requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine) {
				var cryouts = cli.Method(target, attributeIndex, parameters, dataType);
				reply = SendRequest(cryouts);

				if (deviceCommandExecutor.communicationCommandExecutor.IsSerial || reply.Error == 0) {
					break;
				}
				counter++;
			}

			// TemporaryFailure is treated as success and cleared; any other error code is thrown
			// as an exception.
			if (reply.Error == (short)ErrorCode.TemporaryFailure) {
				reply.Error = 0;
			}
			if (reply.Error != 0) {
				throw new System.Exception(reply.ErrorMessage);
			}

			return reply;
		}

		GXReplyData InvokeMethodUnconfirmed(GXDLMSObject target, int attributeIndex, object parameters, DataType dataType, bool isFW) {
			var DLMS = requestFactory.pelmelioIIDevice.DLMS;
			var cli = DLMS.Client;

			GXReplyData reply = null;
			// The call goes unconfirmed unless isFW is set on a serial link. The unconfirmed call
			// is only written, the service class is restored to Confirmed, and a 700 ms pause
			// follows in place of waiting for an answer.
			if (isFW == false || this.deviceCommandExecutor.communicationCommandExecutor.IsSerial == false) {
				cli.ServiceClass = Gurux.DLMS.Enums.ServiceClass.UnConfirmed;
				reply = InvokeMethod(target, attributeIndex, parameters, dataType);
				cli.ServiceClass = Gurux.DLMS.Enums.ServiceClass.Confirmed;
				Sleep(700);
			} else {
				reply = InvokeMethod(target, attributeIndex, parameters, dataType);
			}

			return reply;
		}




        #region Methods connected with GurxDLMS

        /// <summary>
        /// Method of the procetr gurux
        /// </summary>
        /// <param name="callWrapper"></param>
        /// <param name="fw"></param>
        /// <param name="onlyDataBlockDownload">
        /// if true then we don't want start verification process - we are dowmloading archive, not working FW
        /// </param>
        private void GuruxDownload_Method(object callWrapper, INFORMACEDOWNLOADU fw, bool onlyDataBlockDownload)
        {
            // Runs the image transfer as a loop that polls the transfer status and acts on each
            // state until activation, failure or an unhandled status ends it.
            GXDLMSImageTransfer it = requestFactory.pelmelioIIDevice.DLMS.ImageTransfer;
            GXDLMSSecureClient cl = requestFactory.pelmelioIIDevice.DLMS.Client;

            bool finished;
            string actionsText = ResourceString.GetString(CommunicationString.DOWNLOADING) + " " +
                ResourceString.GetString(CommunicationString.TO_DEVICE_WAITING_FOR_ACTIVATION);
            progressInfo.Action = actionsText;

            requestFactory.pelmelioIIDevice.DLMS.IsNative = true;

            // Without a prepared image, the user is asked for the activation time and the file is
            // loaded. Image transfer is then disabled so the loop starts from a known state.
            if (fw == null)
            {
                fw = new INFORMACEDOWNLOADU();
                MyProgressChangedEventArgs e = new MyProgressChangedEventArgs(
                    Enums.TYPEMESSAGE.INFORMATION_YES_NO,
                    Enums.TYPEERRORCOMMUNICATION.ENTER_TIME_ACTIVATION, null, fw.KdyAktivovat.GetDateTime());
                if (CallOnUserRequest(e) == EventReturn.No)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                }
                fw.KdyAktivovat = new DATETIMEFabric((DateTime)e.DataObject);
                NactiSouborFW(callWrapper, fw);

                it.ImageTransferEnabled = false;
                WriteObject(it, DLMSProtocol.ImageTransfer_Enabled);
            }

            // We have only X payload to send a block. Count how many pieces one block must be sent.
            ReadObject(it, DLMSProtocol.ImageTransfer_BlockSize);
            // Blocks are cut to the block size the meter reports. The progress total is the image
            // span divided by DELKA_BLOKU; for example, 100000 bytes in blocks of 200 gives 500.
            fw.FormatBlocks(it.ImageBlockSize);
            try
            {
                progressInfo.Start();
                progressInfo.SetTotal((fw.MaximalniAdresaBloku - fw.MinimalniAdresaBloku) / fw.DELKA_BLOKU);
                finished = false;
                while (!finished)
                {
                    ImageTransferStatus status = ReadImageTransferStatus(it);
                    switch (status)
                    {
                        // A new transfer is enabled and initiated with the serialized activation
                        // time and the image size, then the next status read moves the loop on.
                        case ImageTransferStatus.TransferNotInitiated:
                            it.ImageTransferEnabled = true;
                            WriteObject(it, DLMSProtocol.ImageTransfer_Enabled);
                            InvokeMethod(it, DLMSProtocol.ImageTransfer_Initiate, CreateImageName(fw.KdyAktivovat, fw.MaximalniAdresaBloku - fw.MinimalniAdresaBloku), DataType.Structure);
                            progressInfo.Start();
                            break;
                        case ImageTransferStatus.TransferInitiated:
                            ReadObject(it, DLMSProtocol.ImageTransfer_Enabled);
                            if (!it.ImageTransferEnabled)
                            {
                                it.ImageTransferEnabled = true;
                                WriteObject(it, DLMSProtocol.ImageTransfer_Enabled);
                            }
                            // Each pass reads the meter's block-status bit string so blocks
                            // already received are marked done. Sending restarts from the first
                            // block and runs up to the maximal address, repeating until every
                            // block is done.
                            while (!fw.IsAllBlocksDone())
                            {
                                GXReplyData reply = ReadObject(it, DLMSProtocol.ImageTransfer_BlocksStatus);
                                fw.MarkDoneBlocks(((GXBitString)reply.Value).Value);
                                fw.MoveFirstBlock();
                                progressInfo.ReStart(fw.CountDoneBlocks());

                                while (fw.AdresaDownloadu < fw.MaximalniAdresaBloku)
                                {
                                    // onlyDataBlockDownload is passed as isFW, so on a serial link
                                    // with that flag set the blocks go out confirmed; otherwise
                                    // they go out unconfirmed with a 700 ms pause each.
                                    InvokeMethodUnconfirmed(it, DLMSProtocol.ImageTransfer_Block, CreateImageBlock(fw.GetActualBlocks(1), fw.GetId()), DataType.Structure, onlyDataBlockDownload);
                                    fw.MoveNextBlock();
                                    progressInfo.Action = actionsText + ", " + progressInfo.Percent.ToString() + "% - "
                                        + progressInfo.TimeLeft.ToString(@"mm\:ss") + "min";
                                }
                            }

                            progressInfo.Action = ResourceString.GetString(CommunicationString.VERIFYNG_FW);
                            progressInfo.SetTotal((fw.MaximalniAdresaBloku - fw.MinimalniAdresaBloku) / 3000u);
                            // After all blocks are sent, verification is started and the progress
                            // total becomes the image span divided by 3000.
                            InvokeMethod(it, DLMSProtocol.ImageTransfer_Verify, (sbyte)0, DataType.None);
                            break;
                        case ImageTransferStatus.VerificationInitiated:
                            progressInfo.Action = ResourceString.GetString(CommunicationString.VERIFYNG_FW);
                            // While the meter verifies, the loop waits 20 s and polls the status
                            // again.
                            Sleep(20000);
                            break;
                        case ImageTransferStatus.VerificationSuccessful:
                            progressInfo.Action = ResourceString.GetString(CommunicationString.ACTIVATION);
                            InvokeMethod(it, DLMSProtocol.ImageTransfer_Activate, (sbyte)0, DataType.None);
                            finished = true;
                            break;
                        case ImageTransferStatus.VerificationFailed:
                        case ImageTransferStatus.ActivationFailed:
                            finished = true;
                            // A failed verification or activation ends the transfer with
                            // ERROR_VERIFY, which also passes through the catch below.
                            throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_VERIFY);
                        default:
                            // Any other status ends the loop without activating.
                            finished = true;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // On any failure, the download information is handed to the user callback for
                // saving before the exception is rethrown.
                CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.SAVE_INFO_TO_DATABASE,
                    Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_INTERRUPTED, null, fw));
                throw e;
            }
            progressInfo.Finish();
            requestFactory.pelmelioIIDevice.DLMS.IsNative = false;
        }

        #endregion


		/// <summary>
		/// Loads the SREC image into info and sets it to send one block per transfer, with block
		/// addresses based on the device's MaxDataLength.
		/// </summary>
		public void NactiSouborFW(object FileDownloadSW, INFORMACEDOWNLOADU info) {
			SrecFile x = new SrecFile();
			x.NactiSouborFW(info, FileDownloadSW);
			info.MaxPocetPrenasenychBloku = 1;
			info.NastavAdresy(requestFactory.pelmelioIIDevice.MaxDataLength, Enums.PROTOCOLS.DLMS);
			info.NajdiFyzickyEnd();
		}

		/// <summary>
		/// Argument of the image_block_transfer call: the block number followed by the block bytes.
		/// </summary>
		private Gurux.DLMS.GXStructure CreateImageBlock(byte[] data, uint blockNo) {
			var xStruct = new Gurux.DLMS.GXStructure();
			xStruct.Add(blockNo);
			xStruct.Add(data);
			return xStruct;
		}

		/// <summary>
		/// image_transfer_initiate argument: the identifier (the serialized activation time) and the image size.
		/// </summary>
		private Gurux.DLMS.GXStructure CreateImageName(DATETIMEFabric activation, uint imageSize) {
			var xStruct = new Gurux.DLMS.GXStructure();
			xStruct.Add(activation.Serialize().ToArray());
			xStruct.Add(imageSize);
			return xStruct;
		}

		/// <summary>
		/// Stands in for the DLMS key derivation from the meter serial, which is not in the repo: no key is computed.
		/// </summary>
		byte[] dje_zEDMYHT84ZYEA9FQ_ejd(uint serial) {
			throw new NotSupportedException();
		}
	}
}
