/*
 * Builds the 10-byte password block for a PelmelioIIDevice and prepares the key manager it relies
 * on. SetPasswordToData takes one of three ways. If the device is not reported as secured, the key
 * manager generates the block. If it is secured and the password variant is FCGNet or higher,
 * factory keys are used. Otherwise the stored, loaded or user-entered password is combined with
 * PasswordID. Missing passwords are requested through OnUserRequest, and a No answer throws
 * NackException. The device field is set only by the three-argument constructor; the parameterless
 * one leaves it null.
 */
using System;

using KeyManager;
using static AHoHASP.HASP;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Security
{
    using Obvivo.Comms.Core.DataFabric;
    using Obvivo.Comms.Core.Devices;

    public partial class PelmelioSecurity
    {
        internal PelmelioIIDevice pelmelioIIDevice;

        public PelmelioSecurity() { }
        
        public PelmelioSecurity(ref ushort passwID, ref string passw, ref PelmelioIIDevice pelmelioIIDevice) : this()
        {
            this.pelmelioIIDevice = pelmelioIIDevice;
        }

        /// <summary>
        /// This event is raised to ask for a password or to report an error. With no subscriber,
        /// the null-conditional call yields null, so no prompt happens and no refusal is thrown.
        /// </summary>
        public event DataFabric.PARAM.UserRequest OnUserRequest;

        
        /// <summary>
        /// Vyžádá si od uživatele heslo pro komunikaci, pokud heslo nebo jeho ID nejsou zadány.
        /// </summary>
        void GetUserPasswordIfNeed()
        {
            // A null PasswordPGP does not count as empty here. The handler must place a
            // Password_ID in DataObject; otherwise the device values stay unchanged.
            if (pelmelioIIDevice.PasswordPGP == String.Empty || pelmelioIIDevice.PasswordID == 0)
            {
                var ud2 = new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ENTER_PASSWORD_PGP);
                if (OnUserRequest?.Invoke(this, ud2) == DataFabric.PARAM.EventReturn.No)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                }
                if (ud2.DataObject is Password_ID)
                {
                    pelmelioIIDevice.PasswordID = ((Password_ID)ud2.DataObject).ID;
                    pelmelioIIDevice.PasswordPGP = ((Password_ID)ud2.DataObject).Password;
                }
            }
        }

        /// <summary>
        /// volba zdroje ...
        /// </summary>
        /// <param name="eSource">zdroje klíčů k správě</param>
        /// <param name="init_string">řetězec k inicializaci</param>
        public void ChoiceKeyManagerStorage(EnumSourcePasswordsKeys eSource, string init_string)
        {
            // With variant 3 or more and an init string that is empty or contains "PELMELIO", the
            // built-in key is used. Otherwise the user's PGP password is set up.
            if ((int)AHoHASP.HASP.HaspInfo.VariantaSW >= 3 && (string.IsNullOrEmpty(init_string) || init_string.Contains("PELMELIO")))
            {
                ClassKeyManager.PGPSetPelmelioKey();
            }
            else
            {
                this.GetUserPasswordIfNeed();
                if (!string.IsNullOrEmpty(init_string))
                {
                    // The safer file is keyblock.png in the same directory as the init string.
                    ClassKeyManager.SetSafer(System.IO.Path.GetDirectoryName(init_string) + @"\keyblock.png");
                }

                ClassKeyManager.PGPSetActual("RSA2048", "RSA2048", pelmelioIIDevice.PasswordPGP);
            }

            switch (eSource)
            {
                case EnumSourcePasswordsKeys.FILE:
                    KeyManager.ClassKeyManager.SetStorage("FILE", init_string);
                    break;
                case EnumSourcePasswordsKeys.INTERNET:
                    KeyManager.ClassKeyManager.SetStorage("INTERNET", init_string);
                    break;
                case EnumSourcePasswordsKeys.LOCAT_NET:
                    KeyManager.ClassKeyManager.SetStorage("NL", init_string);
                    break;
                default:
                    // An unknown source throws only after the PGP setup above has already been
                    // done.
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.NOT_SPECIFIED_SOURCE_KEY_PASSW);
            }
        }

        /// <summary>
        /// Builds the 10-byte password prefix (6 password bytes, PasswordID, 2 bytes); ported from ElgasSecurity.
        /// </summary>
        internal byte[] SetPasswordToData(Obvivo.Comms.Core.Enums.MOD_PASSWORD modPassword, byte pristupNaData, DATETIMEFabric timeDevice, DateTime timeOfRead)
        {
            // Bit 0 of pristupNaData sets the initial flag.
            bool flagZadaniReklamace = (pristupNaData & 0x01) == 0x01;

            if (!flagZadaniReklamace || (modPassword == Obvivo.Comms.Core.Enums.MOD_PASSWORD.MOD_ZADNY))
            {
                // The flag is recomputed unless bits 0 and 1 are both set. For example, with 0x02
                // it becomes true only if PasswordID is 0, the variant is FCGNet or higher, and
                // the key number is neither 0 nor 0xFFFF.
                if ((pristupNaData & 0x03) != 0x03)
                    flagZadaniReklamace = (pelmelioIIDevice.PasswordID == 0) && (HaspInfo != null && HaspInfo.VariantaSW >= HASP_Info.VARIANT_SW.FCGNet && HaspInfo.PoradoveCisloKlice != 0 && HaspInfo.PoradoveCisloKlice != 0xffff);
            }

            bool flagHeslovatNaRDP = flagZadaniReklamace;

            HASP_Info.VARIANT_SW varianta_HESLO = HaspInfo.VariantaSWProPouzitiHesla;

            string heslo_asi_will_not_be_used = "";

            byte[] HESLO = new byte[10];

            // A missing device time is replaced by a fixed DATETIMEFabric, so GetDateTimeUtc below
            // never sees null.
            if (timeDevice == null)
                timeDevice = new DATETIMEFabric(new byte[] { 00, 00, 0, 0x01, 0x01, 0x01 }, 000);

            // check var1
            if ((varianta_HESLO > HASP_Info.VARIANT_SW.None) && ((pelmelioIIDevice.InformaceZabezpeceniPristroj?.Typ == Enums.TYP.ZADNY) || (pelmelioIIDevice.InformaceZabezpeceniPristroj?.UrovenBezpecosti != Enums.UROVEN_BEZPECNOSTI.JE_ZABEZPECENY)))
            {
                // This branch is entered when the type is ZADNY or the level is not
                // JE_ZABEZPECENY. Null security info counts as not secured, since null !=
                // JE_ZABEZPECENY is true. The block comes entirely from HesloElgas and is returned
                // without PasswordID.
                ClassKeyManager.ForceKeysAndPasswords(0);

                ClassKeyManager.CryptKeys.HesloElgas(HESLO, 0, varianta_HESLO, HaspInfo.PoradoveCisloKlice, timeDevice.GetDateTimeUtc(), timeOfRead);

                return HESLO;
            }
            // check var2
            if (flagHeslovatNaRDP)
            {
                if ((varianta_HESLO >= HASP_Info.VARIANT_SW.FCGNet) && (pelmelioIIDevice.InformaceZabezpeceniPristroj?.UrovenBezpecosti == Enums.UROVEN_BEZPECNOSTI.JE_ZABEZPECENY))
                {
                    // Factory storage is selected, then the keys for the board serial are loaded.
                    // A failure is only reported through the event, and the block is still built.
                    ChoiceKeyManagerStorage(pelmelioIIDevice.SourceFactoryPasswordsKeys, pelmelioIIDevice.FactoryAccesToSourcePasswordsKeys);

                    if (!ClassKeyManager.ForceKeysAndPasswords(pelmelioIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky))
                    {
                        OnUserRequest?.Invoke(this, new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.PASSWORD));
                    }

                    ClassKeyManager.CryptKeys.HesloElgas(HESLO, 0, varianta_HESLO, HaspInfo.PoradoveCisloKlice, timeDevice.GetDateTimeUtc(), timeOfRead);

                    return HESLO;
                }
            }
            // check var3
            if (flagHeslovatNaRDP)
            {
                // When the flag is off, the password stays empty, so only PasswordID ends up in
                // the block.
                heslo_asi_will_not_be_used = pelmelioIIDevice.Password;
                if (string.IsNullOrEmpty(heslo_asi_will_not_be_used))
                {
                    if (pelmelioIIDevice.SourceUserPasswordsKeys == EnumSourcePasswordsKeys.FILE)
                    {
                        var myProgressChangedEventArgs = new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ENTER_PASSWORD);

                        if (OnUserRequest?.Invoke(this, myProgressChangedEventArgs) is DataFabric.PARAM.EventReturn.No)
                        {
                            throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                        }

                        if (myProgressChangedEventArgs.DataObject is Password_ID)
                        {
                            pelmelioIIDevice.Password = ((Password_ID)myProgressChangedEventArgs.DataObject).Password;
                            pelmelioIIDevice.PasswordID = ((Password_ID)myProgressChangedEventArgs.DataObject).ID;
                            heslo_asi_will_not_be_used = pelmelioIIDevice.Password;
                        }
                    }
                    else
                    {
                        ChoiceKeyManagerStorage(pelmelioIIDevice.SourceUserPasswordsKeys, pelmelioIIDevice.UserAccesToSourcePasswordsKeys);

                        // The password is looked up by PasswordID and board serial; with no
                        // security info nothing is looked up.
                        heslo_asi_will_not_be_used = pelmelioIIDevice.InformaceZabezpeceniPristroj == null ? null : ClassKeyManager.LoadPassword(pelmelioIIDevice.PasswordID, pelmelioIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky);

                        if (string.IsNullOrEmpty(heslo_asi_will_not_be_used))
                        {
                            heslo_asi_will_not_be_used = "";
                            var myProgressChangedEventArgs = new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.NOT_FOUND_PASSW_KEY);

                            if (OnUserRequest?.Invoke(this, myProgressChangedEventArgs) is DataFabric.PARAM.EventReturn.No)
                            {
                                throw new NackException(Enums.TYPEERRORCOMMUNICATION.NOT_FOUND_PASSW_KEY);
                            }
                        }
                    }
                }
            }

            if (heslo_asi_will_not_be_used == null) heslo_asi_will_not_be_used = "";

            // Up to 6 password characters are copied into bytes 0 to 5, with the string length
            // used as the byte count. For example, "abc" fills bytes 0 to 2 and leaves 3 to 5
            // zero, and longer passwords are cut to 6.
            Buffer.BlockCopy(DataFabric.PARAM.GetAnsiStringFromUnicode(heslo_asi_will_not_be_used), 0, HESLO, 0, Math.Min(6, heslo_asi_will_not_be_used.Length));
            // Bytes 6 and 7 take the first two bytes of PasswordID, and bytes 8 and 9 stay zero
            // unless the encoded mode below runs.
            Buffer.BlockCopy(BitConverter.GetBytes(pelmelioIIDevice.PasswordID), 0, HESLO, 6, 2);

            if (modPassword == Obvivo.Comms.Core.Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS_KODOVAT)
            {
                if ((pelmelioIIDevice.PasswordID != 0) || !flagHeslovatNaRDP)
                {
                    // The variant is reset to 0 when a PasswordID exists or the flag is off.
                    if (varianta_HESLO > HASP_Info.VARIANT_SW.None) varianta_HESLO = 0;
                }
                // Bytes 0 to 7 are moved to 2 to 9 before HesloElgas runs on the block at offset 0
                // with key number 0.
                Buffer.BlockCopy(HESLO, 0, HESLO, 2, 8);
                ClassKeyManager.CryptKeys.HesloElgas(HESLO, 0, varianta_HESLO, 0, timeDevice.GetDateTimeUtc(), timeOfRead);
            }

            return HESLO;
        }
    }
}
