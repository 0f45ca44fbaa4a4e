/*
 * Interprets a device's negative-acknowledgement reply and checks that a reply matches the request
 * that caused it. A Nack is made for one PacketGroup. Build classifies the reply bytes through
 * GetTypeError and, unless the result is NONE or RECEIVED_YET_NO_EXECUTED, copies it into Code and
 * a localized Description. GetTypeError leaves its result in the shared errorType field, which
 * Build reads afterwards, so the two run in that order. CheckRequestResponseData separately
 * compares the fields a response echoes back from its request, and throws on a mismatch.
 */
using System;
using System.Data;

using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Drivers {
	/// <summary>
	/// Description of Nack.
	/// </summary>
	internal class Nack : INack, IBuildableObject
	{
		//2012-10-01: Pokud neimplementuji vyjimku v build, tak je budto ACK nebo neco spatneho!
		
		/// <value>
		/// Chování, kdy je owner využíván jako užitná struktura pro in.building
		/// </value>
		private Enums.TYPEERRORCOMMUNICATION errorType;

		/// <summary>
		/// Backing field for PacketGroup; every switch in Build, GetTypeError and
		/// CheckRequestResponseData branches on it.
		/// </summary>
		private PacketGroup packetGroup;

		private Enums.TYPEERRORCOMMUNICATION code;

		/// <value>
		/// ID requestu, který probíhá se zařízením. Využívá se pro buildování Nacku na základě specifických bytů pro všechny packety
		/// </value>
		public PacketGroup PacketGroup { 
			get {
				return packetGroup;
			}
			set {
				packetGroup = value;
			}
		}

		/// <value>
		/// Chování Nacku (co vlastně Nack znamená)
		/// </value>
		public Enums.TYPEERRORCOMMUNICATION Code {
			get {
				return code;
			}
			set {
				code = value;
			}
		}
		private string description = null;

		/// <summary>
		/// The packet group must be given here because Build and the request/response checks cannot
		/// classify anything without it; Code keeps its default enum value until Build runs.
		/// </summary>
		public Nack(Obvivo.Comms.Core.Drivers.PelmelioII.PacketGroup packetGroup) { 
			this.PacketGroup = packetGroup;
		}

		/// <value>
		/// Chování popisek Nacku (co vlastně Nack znamená v textové verzi)
		/// </value>
		public string Description {
			get {
				return description;
			}
		}
		
		private void SetDescription(string ds) {
			this.description = ds;
		}
		private string typChybyKomunikaceDoplneni;
		
		public string TypChybyKomunikaceDoplneni {
			get {
				return typChybyKomunikaceDoplneni;
			}
			set {
				typChybyKomunikaceDoplneni = value;
			}
		}

		#region IBuildableObject Members

		/// <value>
		/// Stringová hodnota
		/// </value>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public override String ToString() {
			// Joins Code, PacketGroup and Description with SS.Nr between them; Description is null
			// until Build or a Modbus mismatch sets it.
			return Code.ToString()+SS.Nr+PacketGroup+SS.Nr+Description;
		}

		/// <value>
		/// Buildování NACKu na základě in byte pole
		/// </value>
		public void Build(byte[] buildData) {
			// Code and Description are reset to NONE at the start of every Build, so they reflect
			// only the error found in this reply.
			Code = Enums.TYPEERRORCOMMUNICATION.NONE;
			SetDescription(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.NONE));

			//V zavislosti na typech packetu se musi urcit typ chyby
			switch (PacketGroup) {
				case PacketGroup.ReadStatus62:
				case PacketGroup.WriteCommand63:
					// For these two groups only a one-byte reply is classified; a reply of any
					// other length skips GetTypeError.
					if (buildData.Length == 1) {
						this.errorType = GetTypeError(buildData, PacketGroup);
					}
					break;
				case PacketGroup.ReadParameters60:
				case PacketGroup.WriteParameters61:
				case PacketGroup.ReadActualValues64:
				case PacketGroup.WriteActualValue65:
				case PacketGroup.ReadParamConst66:
				case PacketGroup.ReadArchives67:
				case PacketGroup.ReadArchives68:
				case PacketGroup.WriteTime69:
				case PacketGroup.WriteVyrInfo6A:
				case PacketGroup.ResetDevice6B:
				case PacketGroup.ReadTime6C:
				case PacketGroup.ReadPassword6D:
				case PacketGroup.WritePassword6E:
				case PacketGroup.WritePasswordRead6F:
				case PacketGroup.ReadParametersSCADA70:
				case PacketGroup.SynchronTime71:
				case PacketGroup.WriteCommandToshiba72:
				case PacketGroup.ReadGroupPassword73:
				case PacketGroup.WriteGroupPassword74:
				case PacketGroup.RemoteDownload75:
				case PacketGroup.WriteEncryptKeys76:
				case PacketGroup.WriteSkupinaParameters77:
				case PacketGroup.InitFTP78:
				case PacketGroup.ReadArchives7B:
				case PacketGroup.ReadArchives7C:
				case PacketGroup.ReadArchives7D:
				case PacketGroup.InternalModbus80:
				case PacketGroup.InternalPelmelio1_81:
				case PacketGroup.InternalPelmelio82:
				case PacketGroup.uElcor83:
				case PacketGroup.DownloadFWKeyboard84:
				case PacketGroup.ReadLastCode85:
				case PacketGroup.ReadPointCompress86:
				case PacketGroup.ReadModemInfo87:
				case PacketGroup.QMD88:
				case PacketGroup.ReadEeprom89:
				case PacketGroup.WriteEeprom8A:
				case PacketGroup.TunelDat8B:
				case PacketGroup.TunelDRESSERMC2_8C:
				case PacketGroup.StartCalibMode8D:
				case PacketGroup.Elcor3Tunnel8E:
				case PacketGroup.WriteVyrInfoPartner8F:
				case PacketGroup.OpenSecuritySession90:
				case PacketGroup.ReadArchives91:
					// These groups are classified whatever the reply length, since GetTypeError
					// has its own length-specific rules for them.
					this.errorType = GetTypeError(buildData, PacketGroup);
					break;
				default: 
					// Unlisted groups are classified only if their raw value is 0 to 0x09,
					// StartDownloadFw0D or 0x0E; every other group skips GetTypeError.
					if (((int)PacketGroup >= 0 && (int)PacketGroup <= 0x09) || PacketGroup == PacketGroup.StartDownloadFw0D || (int)PacketGroup == 0x0E) {
						this.errorType = GetTypeError(buildData, PacketGroup);
					}
					break;
			}

			// RECEIVED_YET_NO_EXECUTED means the device is still working, so the Nack keeps Code
			// NONE; the caller can still read that state from GetTypeError's return value.
			if (this.errorType != Enums.TYPEERRORCOMMUNICATION.NONE && this.errorType != Enums.TYPEERRORCOMMUNICATION.RECEIVED_YET_NO_EXECUTED) {
				Code = this.errorType; //Error code v textovém tvaru
				SetDescription(ResourceString.CommError(this.errorType));
			}
		}

		/// <summary>
		/// Maps reply bytes to an error kind by length and packet group. Later checks overwrite
		/// earlier ones, so the last matching rule decides, and the result is also stored in
		/// errorType.
		/// </summary>
		public Enums.TYPEERRORCOMMUNICATION GetTypeError(byte[] readDataBytes, PacketGroup ExpectedPacketId) {
			// Once errorType holds CHYBAKONTROLYPARAMETRU, it is returned without looking at the
			// bytes.
			if (this.errorType == Enums.TYPEERRORCOMMUNICATION.CHYBAKONTROLYPARAMETRU) {
				return this.errorType;
			}
			this.errorType = Enums.TYPEERRORCOMMUNICATION.NONE;
			// A single byte other than 0x90 first marks DOWNLOAD_INTERRUPTED; the bit tests below
			// may then replace it. The 0x84 group is exempt from both single-byte blocks.
			if(readDataBytes.Length==1 && ExpectedPacketId != PacketGroup.DownloadFWKeyboard84) {
				if (readDataBytes[0] != (Byte)0x90) {
					this.errorType = Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_INTERRUPTED;
				}
			}
			// The bits are tested from 0x02 and 0x01 up to 0x80, and each match overwrites the
			// last, so the highest set bit wins. Example: 0x18 with WriteTime69 becomes
			// DOWNLOAD_INTERRUPTED, then CHYBANASTAVITCASJINDY, then ERROR_SETUP_TIME. For 0x90,
			// the first check leaves NONE, but bits 0x10 and 0x80 then apply, ending at
			// WRITING_ERROR.
			if(readDataBytes.Length==1 && ExpectedPacketId != PacketGroup.DownloadFWKeyboard84) {
				//Chybový kód, který zjistil jednotlivé chyby, že operace mohla proběhnout.
				if ((readDataBytes[0] & 0x02) != 0) this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_ARCHIVE_SETUP;
				if ((readDataBytes[0] & 0x01) != 0) this.errorType = Enums.TYPEERRORCOMMUNICATION.PASSWORD_CPU_SWITCH;
				if ((readDataBytes[0] & 0x04) != 0) this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_SWITCH;
				if ((readDataBytes[0] & 0x08) != 0) {
					if (ExpectedPacketId == PacketGroup.WriteTime69) 
						this.errorType = Enums.TYPEERRORCOMMUNICATION.CHYBANASTAVITCASJINDY;
					else 
						this.errorType = Enums.TYPEERRORCOMMUNICATION.BUFFER_BLOCKED;
				}
				if ((readDataBytes[0] & 0x10) != 0) {
					if (ExpectedPacketId == PacketGroup.WriteTime69) 
						this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_SETUP_TIME;
					else if (ExpectedPacketId == PacketGroup.StartDownloadFw0D) 
						this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_ENCRYPT_DOWNLOAD;
					else if (ExpectedPacketId == PacketGroup.WriteCommandToshiba72) 
						this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT;
					else this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_SETUP_DATA;
				}
				if ((readDataBytes[0] & 0x20) != 0) this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_AES_KEY;
				if ((readDataBytes[0] & 0x40) != 0) this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_AES_KEY_ERR;
				if ((readDataBytes[0] & 0x80) != 0) this.errorType = Enums.TYPEERRORCOMMUNICATION.WRITING_ERROR;
			}
			// An empty reply is an error only for the groups listed; for any other group it stays
			// NONE.
			if(readDataBytes.Length==0) {
			  switch(ExpectedPacketId) {
			  	case PacketGroup.ReadParameters60:
			  	case PacketGroup.ReadArchives67:
			  	case PacketGroup.ReadParametersSCADA70:
			  	case PacketGroup.ReadArchives7B:
			  	case PacketGroup.ReadModemInfo87:
			  	case PacketGroup.WriteEeprom8A:
			  		this.errorType = Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE;
			  		break;
				case PacketGroup.InternalModbus80:
				case PacketGroup.InternalPelmelio1_81:
				case PacketGroup.InternalPelmelio82:
				case PacketGroup.uElcor83:
				case PacketGroup.QMD88:
				case PacketGroup.ReadEeprom89:
				case PacketGroup.Elcor3Tunnel8E:
					this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER;
					break;
				default:
					break;
			  }
			}
			// For remote download, byte 1 echoes the command and byte 0 carries the status.
			if(ExpectedPacketId == PacketGroup.RemoteDownload75 && readDataBytes.Length >= 2) {
				Enums.REMOTE_DOWNLOAD rdPaCommand = (Enums.REMOTE_DOWNLOAD)readDataBytes[1];
				// Status is read only for a 2-byte reply to verify, read-status or activate, or a
				// 6-byte reply to write-block. Any other shape leaves the NONE set above, because
				// the single-byte and empty-reply blocks did not run.
				if (readDataBytes.Length == 2 && Enums.In(rdPaCommand, Enums.REMOTE_DOWNLOAD.IMAGE_CMD_VERIFY, Enums.REMOTE_DOWNLOAD.IMAGE_CMD_READSTATUS, Enums.REMOTE_DOWNLOAD.IMAGE_CMD_ACTIVATE) ||
				    readDataBytes.Length == 6 && Enums.In(rdPaCommand, Enums.REMOTE_DOWNLOAD.IMAGE_CMD_WRITEBLOCK)) {
					Enums.STATUS_REMOTE_DOWNLOAD rdPaReceived = (Enums.STATUS_REMOTE_DOWNLOAD)readDataBytes[0];
					// Status values not listed here leave errorType at NONE.
					switch (rdPaReceived) {
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_VERIFY_SUCCESS:
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_ACTIVATE_SUCCESS:
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_SUCCESS:
							//Zarizeni je verifikovano, aktivovano a uspesne dokonceno. Proto je chyba NONE (vracim next state)
							this.errorType = Enums.TYPEERRORCOMMUNICATION.NONE;
							break;
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_NOT_INITIALIZED:
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_FAILURE:
							//No init downloaded, nelze provest zadny pokyn. Neprobehlo spravne. Chyba.
							this.errorType = Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE;
							break;
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_VERIFY_FAILED:
							this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_VERIFY;
							break;
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_ACTIVATE_FAILED:
							this.errorType = Enums.TYPEERRORCOMMUNICATION.ERROR_ACTIVATE;
							break;
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_INIT:
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_VERIFY_INIT:
							//Bezi image inicializace. Cekej.
							this.errorType = Enums.TYPEERRORCOMMUNICATION.RECEIVED_YET_NO_EXECUTED; //Budu situaci rozpoznavat v protokolu
							break;
						case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_ACTIVATE_INIT:
							//Bezi activate inicializace. Cekej.
							this.errorType = Enums.TYPEERRORCOMMUNICATION.ACTIVATE_STARTED; //Podili se na rozpoznani
							break;
					}
				}
			}
			// A Modbus exception reply has the high bit set on the function code in byte 1.
			// Example: function 3 answered as 0x83 gives MODBUS_PROBLEM.
			if (ExpectedPacketId == PacketGroup.InternalModbus80 && readDataBytes.Length >= 2 && (readDataBytes[1] & 0x80) > 0) {
				this.errorType = Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM;
			}
			// In the 0x8E tunnel, a leading 0x00 is followed by the Modbus frame, so its function
			// code sits in byte 3.
			if (ExpectedPacketId == PacketGroup.Elcor3Tunnel8E && readDataBytes.Length >= 4 && readDataBytes[0] == 0x00 && (readDataBytes[3] & 0x80) > 0) {
				this.errorType = Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM;
			}
			// A 2-byte reply to WriteActualValue65 whose second byte is 0 counts as a refusal.
			if (ExpectedPacketId == PacketGroup.WriteActualValue65 && readDataBytes.Length == 2 && readDataBytes[1] == 0) {
				this.errorType = Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE;
			}
			return this.errorType;
		}

		/// <summary>
		/// Verifies that the response belongs to the request, throwing an exception if not. Most
		/// groups compare request data from offset 10 with response data from offset 0.
		/// </summary>
		public void CheckRequestResponseData(byte[] request, byte[] response) {
			// ReadParamConst66 with a 6-byte request is compared from request offset 0; every
			// other case uses offset 10.
			Int32 i1 = packetGroup == PacketGroup.ReadParamConst66 && request.Length == 6 ? 0 : 10;
			// Each clause has the form "not this group, or its check holds", so only the clauses
			// for the current group can fail. Several clauses pass on short responses, for example
			// ReadArchives91 when the response is 9 bytes or fewer.
			bool odpovedSedi =
				(packetGroup == PacketGroup.ReadParamConst66 && request.Length == 6 && BitConverter.ToUInt32(request, 0) == 0 && BitConverter.ToUInt16(response, 0) != 0 ||
				 packetGroup != PacketGroup.ReadParamConst66 || BitConverter.ToUInt32(request, i1) == BitConverter.ToUInt32(response, 0)) &&
				(!Enums.In(packetGroup, PacketGroup.ReadParameters60, PacketGroup.WriteParameters61) || BitConverter.ToUInt32(request, 10) == BitConverter.ToUInt32(response, 0)) &&
				(packetGroup != PacketGroup.ReadParametersSCADA70 || BitConverter.ToUInt16(request, 10) == BitConverter.ToUInt16(response, 0)) &&
				(packetGroup != PacketGroup.WriteSkupinaParameters77 || (request[10] == response[0] && (response[0] != 3 || request[11] == response[1]) || response.Length <= 1)) &&
				(packetGroup != PacketGroup.ReadSkupinaParameters79 || (request[10] == response[0] && (response[0] != 3 || request[11] == response[1]) || response.Length <= 1)) &&
				(!Enums.In(packetGroup, PacketGroup.ReadArchives67, PacketGroup.ReadArchives7B) || response.Length == 0 || request[10] == response[0]) &&
				(packetGroup != PacketGroup.ReadArchives68 || request[10] == response[0] && BitConverter.ToUInt16(request, 11) == BitConverter.ToUInt16(response, 1)) &&
				(packetGroup != PacketGroup.ReadArchives7C || request[10] == response[0] && BitConverter.ToUInt32(request, 11) == BitConverter.ToUInt32(response, 1)) &&
				(packetGroup != PacketGroup.ReadArchives91 || response.Length <= 9 || request[10] == response[0] && !ZkontrolujPlatnostDatum(response, 7, request, 13)) &&
				(packetGroup != PacketGroup.ReadArchives7D || response.Length <= 11 || request[10] == response[0] && !ZkontrolujPlatnostDatum(response, 9, request, 13)) &&
				(packetGroup != PacketGroup.RemoteDownload75 || request[10] == response[1] && (request[10] != 1 || BitConverter.ToUInt32(request, 11) == BitConverter.ToUInt32(response, 2))) &&
				(packetGroup != PacketGroup.WriteActualValue65 || request[10] == response[0]) &&
				(!Enums.In(packetGroup, PacketGroup.ReadEeprom89, PacketGroup.WriteEeprom8A) || response.Length <= 7 || PARAM.PorovnejPole(request, 10, response, 0, 7) || response[0] == 11 && response.Length == 263 && response[9] * 100 + response[10] < 307) &&
				(packetGroup != PacketGroup.ReadParamDATCOM12 || response.Length != 259 || BitConverter.ToUInt16(response, 0) == BitConverter.ToUInt16(request, 11)) &&
				(packetGroup != PacketGroup.Elcor3Tunnel8E || response.Length < 2 || request.Length <= 11 || response[0] == request[10] && response[1] == request[11]) &&
				!(packetGroup == PacketGroup.ReadConfigurationModules7E && response.Length >= 3 && (response[0] == 1 || response[0] == 2) && (request[10] != response[1] || request[11] != response[2]));
			// The message joins a resource string with the UNKNOWN_PROTOCOL text; Code and
			// Description are left unchanged on this path.
			if (!odpovedSedi)
				throw new Exception(ResourceString.GetString("\u00C9\u00C8 \u00F3e\u00EC \u00F1\u00E0\u00E7\u00EC\u00E8\u00ED\u00EC ") + SS.nbsp + ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.UNKNOWN_PROTOCOL));

			//S modbus požadavky vracejí 0x80 přičtený k původní hodnotě pokud se protokol nepodaří interpretovat (jako Nack v protokolu Obvivo/Pelmelio)
			bool modbusChyba;
			// Applies the Modbus echo rules to the tunnel frame: response offsets are shifted by 2
			// and request offsets by 12 compared with InternalModbus80. Only replies of at least 6
			// bytes starting with 0x00 are checked.
			if (this.PacketGroup == PacketGroup.Elcor3Tunnel8E && response.Length >= 6 && response[0] == 0x00 &&
			    !((response[2] == request[12] || request[12] == 0xF8) && response[3] == request[13] &&
			      (response[3] != 3 || response[4] >= 2 * PelmelioConvert.ProhodShort(request, 16)) &&
			      (response[3] != 16 || (PelmelioConvert.ProhodShort(response, 4) == PelmelioConvert.ProhodShort(request, 14) && PelmelioConvert.ProhodShort(response, 6) == PelmelioConvert.ProhodShort(request, 16))))) { //2017-01-11: Na request se očekává stejný slave id. Toto neplatí pro request 0xF8 a jemu podobné
				modbusChyba = true;
			} else
			if (this.PacketGroup == PacketGroup.InternalModbus80 && response.Length >= 4) {
				// The response must echo the slave address (any address is accepted when the
				// request used 0xF8) and the function code. For function 3, the byte count must be
				// at least twice the ProhodShort quantity; for example, 10 registers needs
				// response byte 2 to be 20 or more. For function 16, start and quantity must be
				// echoed.
				modbusChyba = !((response[0] == request[0] || request[0] == 0xF8) &&
				    response[1] == request[1] &&
				    (response[1] != 3 || response[2] >= 2 * PelmelioConvert.ProhodShort(request, 4)) &&
				    (response[1] != 16 || (PelmelioConvert.ProhodShort(response, 2) == PelmelioConvert.ProhodShort(request, 2) && PelmelioConvert.ProhodShort(response, 4) == PelmelioConvert.ProhodShort(request, 4))));
			} else {
				modbusChyba = false;
			}
			// Code and Description are set before throwing, so a caller that catches the exception
			// can still read the error from this Nack.
			if (modbusChyba) {
				this.errorType = Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM;
				Code = this.errorType; //Error code v textovém tvaru
				SetDescription(ResourceString.CommError(this.errorType));
				throw new Exception(Description);
			}
		}

		/// <summary>
		/// Returns true when the response date lies before the requested date. The caller negates
		/// it, so a response date earlier than the request fails the match.
		/// </summary>
		private bool ZkontrolujPlatnostDatum(byte[] dse, ushort pnd, byte[] dsreq, ushort pndreq) {
			DATETIMEFabric dseFab = new DATETIMEFabric(dse, pnd);
			DATETIMEFabric dreqFab = new DATETIMEFabric(dsreq, pndreq);
			// A request time at or below MIN_TIME_VALUE never fails. When the request date is in
			// summer time and the response date is not, the response is shifted by one hour before
			// comparing.
			return dreqFab.GetDateTime() <= Constants.MIN_TIME_VALUE ? false:dseFab.isSummerDST||!dreqFab.isSummerDST?dseFab<dreqFab:dseFab.AddHours(1)<dreqFab;
		}
		#endregion
	}
}
