/*
 * Turns a request payload and a PacketGroup into a PelmelioIIRequestBase addressed to the stored
 * device. Along the way it decides whether the request is allowed, which protection flags apply
 * and which password mode, if any, prefixes the payload. The empty-payload and stream overloads
 * all pass their data to the byte-array overload. That overload resets HaspInfo and refuses a
 * fixed list of groups with a password NackException when the OEM checks bar writing. It may
 * upgrade HaspInfo for three groups, then derives zabezpeceniDat and the password mode. If a mode
 * is set it asks PelmelioSecurity for a prefix, restores HaspInfo and builds the request with the
 * device's address, port and Kryptuj flag.
 */
using System;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Protocols;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using System.IO;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Security;
using Obvivo.Comms.Core.Communication;
using System.Text.RegularExpressions;
using static AHoHASP.HASP;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// Each call reads the device's current protection info, constant parameters, OEM settings and
    /// passwords, so the same group can yield a different request as that state changes.
    /// </summary>
    public class PelmelioIIRequestFactory
    {
        /// <summary>
        /// Passed by ref to PelmelioSecurity when a password prefix is built, so that object may
        /// reassign this field.
        /// </summary>
        internal PelmelioIIDevice pelmelioIIDevice;

        /// <summary>
        /// Handlers added here are handed on to each PelmelioSecurity this factory creates, so user
        /// requests raised there reach them.
        /// </summary>
        public event PARAM.UserRequest OnUserRequest;

        public PelmelioIIRequestFactory(PelmelioIIDevice pelmelioIIDevice, PARAM.UserRequest userRequest)
        {
            this.pelmelioIIDevice = pelmelioIIDevice;
            this.OnUserRequest += userRequest;
        }

        public override string ToString()
        {
            return pelmelioIIDevice.ToString();
        }

        public PelmelioIIRequestBase CreatePelmelioIIProtocol(PacketGroup group)
        {
            // An empty payload means the request carries only the password prefix, if any; for
            // StartDownloadFw0D it also means no password mode is chosen, since that case needs
            // data.
            PelmelioIIRequestBase request = CreatePelmelioIIProtocol(new byte[0], group);
            return request;

        }

        public PelmelioIIRequestBase CreatePelmelioIIProtocol(BinaryWriter requestStream, PacketGroup group)
        {
            // The writer's BaseStream must be a MemoryStream; any other stream type makes this
            // cast throw InvalidCastException.
            return CreatePelmelioIIProtocol((MemoryStream)requestStream.BaseStream, group);
        }

        public PelmelioIIRequestBase CreatePelmelioIIProtocol(MemoryStream requestStream, PacketGroup group)
        {
            // ToArray copies the whole stream contents regardless of the stream's current
            // Position.
            PelmelioIIRequestBase request = CreatePelmelioIIProtocol(requestStream.ToArray(), group);
            return request;

        }

        public PelmelioIIRequestBase CreatePelmelioIIProtocol(byte[] data, PacketGroup group)
        {
            // Protection flags handed to PelmelioSecurity; bits 1 and 2 are forced for some
            // groups, and bit 4 chooses the StartDownloadFw0D password mode.
            byte zabezpeceniDat = 0;
            Enums.MOD_PASSWORD typeModPassword = Enums.MOD_PASSWORD.MOD_ZADNY;
            // HaspInfo is reset here, before its variants are read, and again after the prefix is
            // built, so the UpgradeHASPToFactory call below spans only this call's prefix
            // computation.
            HaspInfo.RestoreHASPFromFactory();
            bool zapisZakazan = false;
            // The write ban is only considered below the FACTORY variant; at FACTORY or above,
            // every group passes this check.
            if (HaspInfo.VariantaSWProPouzitiHesla < HASP_Info.VARIANT_SW.FACTORY)
            {
                if (PARAM.Je_OEM_Pakistan(pelmelioIIDevice.InformaceZabezpeceniPristroj?.oem))
                {
                    // Writing is barred only when the device security OEM passes Je_OEM_Pakistan
                    // and either ProgramOEM is PAKISTAN_READER or the HIE header's jePovolenZapis
                    // is 0.
                    zapisZakazan = (pelmelioIIDevice.ProgramOEM == Enums.OEM_Version.PAKISTAN_READER) || (pelmelioIIDevice.hlaviceHIE.jePovolenZapis == 0);
                }
            }
            // When barred, the listed groups throw before any password work; groups not listed
            // continue normally, and the upgrade branch is skipped.
            if (zapisZakazan)
            {
                switch (group)
                {
                    case PacketGroup.DownloadFw01:
                    case PacketGroup.EndDownloadFw02:
                    case PacketGroup.WriteParameters61:
                    case PacketGroup.WriteCommand63:
                    case PacketGroup.WriteActualValue65:
                    case PacketGroup.WriteTime69:
                    case PacketGroup.WriteCommandToshiba72:
                    case PacketGroup.WriteGroupPassword74:
                    case PacketGroup.RemoteDownload75:
                    case PacketGroup.WriteEncryptKeys76:
                    case PacketGroup.WriteSkupinaParameters77:
                    case PacketGroup.WriteVyrInfo6A:
                    case PacketGroup.WriteFactoryIdentif7A:
                    case PacketGroup.WriteEeprom8A:
                    case PacketGroup.WriteFactoryCommand05:
                    case PacketGroup.ResetDevice6B:
                    case PacketGroup.ReadPassword6D:
                    case PacketGroup.WritePassword6E:
                    case PacketGroup.WritePasswordRead6F:
                    case PacketGroup.StartDownloadFw0D:
                    case PacketGroup.WriteVyrInfoPartner8F:
                        // nejde zapisovat
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.PASSWORD);
                }
            }
            else
            {
                switch (group)
                {
                    case PacketGroup.ReadParamConst66:
                    case PacketGroup.ReadGroupPassword73:
                    case PacketGroup.WriteGroupPassword74:
                        // The upgrade needs all three conditions: the CUSTOMER variant, a non-zero
                        // SourceFactoryPasswordsKeys and a ProgramOEM that fails Je_OEM_Pakistan.
                        if (HaspInfo.VariantaSW == HASP_Info.VARIANT_SW.CUSTOMER && (int)pelmelioIIDevice.SourceFactoryPasswordsKeys != 0 && !PARAM.Je_OEM_Pakistan(pelmelioIIDevice.ProgramOEM))
                        {
                            HaspInfo.UpgradeHASPToFactory();
                        }
                        break;
                }
            }
            // zabezpeceniDat is settled before the password switch because StartDownloadFw0D reads
            // its bit 4.
            switch (group)
            {
                case PacketGroup.ReadRawMemory03:
                case PacketGroup.ReadStackCRC06:
                case PacketGroup.ReadUNIQUEL08:
                case PacketGroup.UserDataLock09:
                case PacketGroup.WriteVyrInfo6A:
                case PacketGroup.WriteFactoryIdentif7A:
                case PacketGroup.StartCalibMode8D:
                case PacketGroup.WriteVyrInfoPartner8F:
                    // musi to jit kodovat
                    zabezpeceniDat |= 1; // zabezpeceni Kvitovani Devisovy
                    zabezpeceniDat |= 2; // verze SW v pristroji
                    break;
                default:
                    // The value comes from ConstParam and is then overwritten by the security info
                    // when its Typ is above zero; if neither applies it stays 0. For example,
                    // PristupNaData 4 with the factory variant and a Pakistan OEM becomes 4|1|2 =
                    // 7.
                    if (pelmelioIIDevice.ConstParam != null)
                    {
                        zabezpeceniDat = pelmelioIIDevice.ConstParam.PristupNaData;
                    }
                    if (pelmelioIIDevice.InformaceZabezpeceniPristroj?.Typ > 0)
                    {
                        zabezpeceniDat = pelmelioIIDevice.InformaceZabezpeceniPristroj.PristupNaData;
                    }
                    if (HaspInfo.VariantaSWProPouzitiHesla >= HASP_Info.VARIANT_SW.FACTORY && PARAM.Je_OEM_Pakistan(pelmelioIIDevice.InformaceZabezpeceniPristroj?.oem))
                    {
                        zabezpeceniDat |= 1; // zabezpeceni Kvitovani Devisovy
                        zabezpeceniDat |= 2; // verze SW v pristroji
                    }
                    break;
            }
            // Groups not matched here, such as DownloadFw01, EndDownloadFw02 and
            // OpenSecuritySession90, keep MOD_ZADNY and get no prefix.
            switch (group)
            {
                #region zapisy
                case PacketGroup.ReadRawMemory03:
                case PacketGroup.ReadTableAddress07:
                case PacketGroup.ReadParamConst66:
                    // These three groups need the read password only when the device security info
                    // has Typ above zero; otherwise they go unprefixed.
                    if (pelmelioIIDevice.InformaceZabezpeceniPristroj?.Typ > 0)
                    {
                        typeModPassword = Enums.MOD_PASSWORD.MOD_HESLO_CTENI;
                    }
                    break;
                case PacketGroup.ReadParameters60:
                case PacketGroup.ReadStatus62:
                case PacketGroup.ReadActualValues64:
                case PacketGroup.ReadArchives67:
                case PacketGroup.ReadArchives68:
                case PacketGroup.ReadParametersSCADA70:
                case PacketGroup.ReadArchives7B:
                case PacketGroup.ReadArchives7C:
                case PacketGroup.ReadArchives7D:
                case PacketGroup.ReadConfigurationModules7E:
                case PacketGroup.InternalPelmelio82:
                case PacketGroup.ReadEeprom89:
                case PacketGroup.Elcor3Tunnel8E:
                case PacketGroup.ReadArchives91:
                    typeModPassword = Enums.MOD_PASSWORD.MOD_HESLO_CTENI;
                    break;
                case PacketGroup.WriteParameters61:
                case PacketGroup.WriteCommand63:
                    // Only SW version 3.02 without UmiBytCORTEX uses the plain write mode; any
                    // other version, or CORTEX support, uses the coded one.
                    if ((pelmelioIIDevice.ConstParam.iVerzeSW == 3.02) && (pelmelioIIDevice.ConstParam.UmiBytCORTEX == false))
                    {
                        typeModPassword = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS;
                    }
                    else
                    {
                        typeModPassword = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS_KODOVAT;
                    }
                    break;
                case PacketGroup.WriteFactoryCommand05:
                case PacketGroup.ReadStackCRC06:
                case PacketGroup.ReadUNIQUEL08:
                case PacketGroup.UserDataLock09:
                case PacketGroup.WriteVyrInfo6A:
                case PacketGroup.ReadPassword6D:
                case PacketGroup.WritePassword6E:
                case PacketGroup.WritePasswordRead6F:
                case PacketGroup.SynchronTime71:
                case PacketGroup.ReadSkupinaParameters79:
                case PacketGroup.WriteFactoryIdentif7A:
                case PacketGroup.ReadVyrInfoPartner7F:
                case PacketGroup.DownloadFWKeyboard84:
                case PacketGroup.ReadPointCompress86:
                case PacketGroup.WriteEeprom8A:
                case PacketGroup.StartCalibMode8D:
                case PacketGroup.WriteVyrInfoPartner8F:
                case PacketGroup.ReadVyrInfo92:
                case PacketGroup.ReadFwKeyboard93:
                    typeModPassword = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS_KODOVAT;
                    break;
                case PacketGroup.StartDownloadFw0D:
                    // With an empty payload no password is set; with data, bit 4 picks the mode,
                    // so flags 7 give coded (7 & 4 = 4) and flags 3 give plain (3 & 4 = 0).
                    if (data.Length > 0)
                    {
                        if ((zabezpeceniDat & 4) != 0)
                        {
                            typeModPassword = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS_KODOVAT;
                        }
                        else
                        {
                            typeModPassword = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS;
                        }
                    }
                    break;
                case PacketGroup.WriteActualValue65:
                case PacketGroup.WriteTime69:
                case PacketGroup.ResetDevice6B:
                case PacketGroup.WriteCommandToshiba72:
                case PacketGroup.ReadGroupPassword73:
                case PacketGroup.WriteGroupPassword74:
                case PacketGroup.RemoteDownload75:
                case PacketGroup.WriteEncryptKeys76:
                case PacketGroup.WriteSkupinaParameters77:
                case PacketGroup.InitFTP78:
                case PacketGroup.ReadLastCode85:
                    typeModPassword = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS;
                    break;
                case PacketGroup.OpenSecuritySession90:
                    break;

                    #endregion
            }
            byte[] prefix = new byte[0];
            if (typeModPassword != Enums.MOD_PASSWORD.MOD_ZADNY)
            {
                // PasswordID, Password and the device are passed by ref, so the security object
                // may reassign them on the device and on this factory.
                PelmelioSecurity security = new PelmelioSecurity(ref pelmelioIIDevice.PasswordID, ref pelmelioIIDevice.Password, ref pelmelioIIDevice);
                // Forwards this factory's handlers so that user requests raised while the prefix
                // is built reach them.
                security.OnUserRequest += this.OnUserRequest;
                prefix = security.SetPasswordToData(typeModPassword, zabezpeceniDat, pelmelioIIDevice.TimeDevice, pelmelioIIDevice.TimeFirstPC);
            }
            // If SetPasswordToData throws, this reset is skipped, and the reset at the start of
            // the next call covers it.
            HaspInfo.RestoreHASPFromFactory();
            // The payload is the prefix followed by data; the destination address is the device
            // address as BitConverter bytes in machine byte order, and the source port is fixed at
            // 0.
            PelmelioIIRequestBase request = new PelmelioIIRequestBase(prefix.Concat(data).ToArray())
            {
                Group = group,
                DestinationAddress = BitConverter.GetBytes(pelmelioIIDevice.Address.Value),
                DestinationPort = pelmelioIIDevice.Port.Value,
                SourceAddress = PelmelioIIProtocol.DefaultAddress,
                SourcePort = 0x00,
                Kryptuj = pelmelioIIDevice.Kryptuj
            };
            return request;

        }


    }
}
