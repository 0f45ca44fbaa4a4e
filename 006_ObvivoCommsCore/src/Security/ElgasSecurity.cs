/*
 * Builds the 10-byte password block for an ElgasIIDevice and prepares the key manager storage it
 * is drawn from. SetPasswordToData tries three cases in turn. A device not marked JE_ZABEZPECENY
 * gets a block filled by CryptKeys.HesloElgas. A secured device gets one filled the same way after
 * the factory source is loaded. Otherwise the block is built from a stored, looked-up or
 * user-entered password plus the PasswordID. ChoiceKeyManagerStorage sets the PGP key or password
 * and the CSV, JSON or SQL storage before lookups. OnUserRequest asks for passwords and reports
 * errors; a No answer to a password prompt or to the missing-password message aborts with a
 * NackException.
 */
using System;
using KeyManager;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Devices;
using static Obvivo.Comms.Core.Enums;
using static AHoHASP.HASP;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Security
{
    public class ElgasSecurity
    {
        internal ElgasIIDevice elgasIIDevice;

        public event UserRequest OnUserRequest;

        public ElgasSecurity() { }

        public ElgasSecurity(ref ushort passwID, ref string passw, ref ElgasIIDevice elgasIIDevice) : this()
        {
            this.elgasIIDevice = elgasIIDevice;
        }

        /// <summary>
        /// Asks only when PasswordPGP is empty or PasswordID is zero. With no subscriber, Invoke
        /// yields null, so nothing is asked and the device values stay as they are.
        /// </summary>
        private void posliZpravuVyzadujiHeslo_PGP()
        {
            if (elgasIIDevice.PasswordPGP == "" || elgasIIDevice.PasswordID == default(ushort))
            {
                MyProgressChangedEventArgs myProgressChangedEventArgs = new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.ENTER_PASSWORD_PGP);

                if (OnUserRequest?.Invoke(this, myProgressChangedEventArgs) is EventReturn.No)
                {
                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                }

                // The handler returns the entered values through DataObject; anything other than a
                // Password_ID leaves the device unchanged.
                if (myProgressChangedEventArgs.DataObject is Password_ID)
                {
                    elgasIIDevice.PasswordID = (myProgressChangedEventArgs.DataObject as Password_ID).ID;

                    elgasIIDevice.PasswordPGP = (myProgressChangedEventArgs.DataObject as Password_ID).Password;
                }
            }
        }

        /// <summary>
        /// Выбираем источник паролей и ключей
        /// </summary>
        /// <param name="eSource"></param>
        /// <param name="init_string"></param>
        /// <exception cref="NackException">НЕ ЗАДАН ИСТОЧНИК ПОЛУЧЕНИЯ ПАРОЛЕЙ/КЛЮЧЕЙ</exception>
        public void ChoiceKeyManagerStorage(EnumSourcePasswordsKeys eSource, string init_string)
        {
            if (HaspInfo.VariantaSW >= HASP_Info.VARIANT_SW.FCGNet)
            {
                // From FCGNet upward, an empty access string, or one containing "Dataserver", uses
                // PGPSetElgasKey without a prompt. Every other case asks for the PGP password if
                // it is missing and sets it with PGPSetActual.
                if (string.IsNullOrEmpty(init_string) || init_string.Contains("Dataserver"))
                {
                    ClassKeyManager.PGPSetElgasKey(); // ключ ELGAS
                }
                else
                {
                    posliZpravuVyzadujiHeslo_PGP();

                    if (!string.IsNullOrEmpty(init_string))
                    {
                        // The safer file sits in the folder of the access string. For example,
                        // D:\data\keys.csv gives D:\data\KeyManager.safer.
                        ClassKeyManager.SetSafer(System.IO.Path.GetDirectoryName(init_string) + "\\KeyManager.safer");  // там хранится пароль для electroPGP.dll или ключ
                    }

                    ClassKeyManager.PGPSetActual("root", "root", elgasIIDevice.PasswordPGP);
                }
            }
            else
            {
                posliZpravuVyzadujiHeslo_PGP();

                if (!string.IsNullOrEmpty(init_string))
                {
                    ClassKeyManager.SetSafer(System.IO.Path.GetDirectoryName(init_string) + "\\KeyManager.safer");  // там хранится пароль для electroPGP.dll или ключ
                }

                ClassKeyManager.PGPSetActual("root", "root", elgasIIDevice.PasswordPGP);
            }

            // The storage is chosen after the PGP setup, so an unknown source throws only once
            // that setup has already run.
            switch (eSource)
            {
                case EnumSourcePasswordsKeys.FILE:
                    ClassKeyManager.SetStorage("CSV", init_string);          // зашифрованнный файл excel csv
                    break;
                case EnumSourcePasswordsKeys.INTERNET:
                    ClassKeyManager.SetStorage("JSON", init_string);          // JSON
                    break;
                case EnumSourcePasswordsKeys.LOCAT_NET:
                    ClassKeyManager.SetStorage("SQL", init_string);       // MS SQL сервер
                    break;
                default: throw new NackException(TYPEERRORCOMMUNICATION.NOT_SPECIFIED_SOURCE_KEY_PASSW);
            }
        }

        internal byte[] SetPasswordToData(MOD_PASSWORD modPassword, byte pristupNaData, DATETIMEFabric timeDevice, DateTime timeOfRead)
        {
            bool flagZadaniReklamace = (pristupNaData & 0x01) == 0x01;

            if (!flagZadaniReklamace || (modPassword == MOD_PASSWORD.NO) || (modPassword == MOD_PASSWORD.MOD_HESLO_ZAPIS_RDP_NEW))
            {
                // Unless bits 0 and 1 are both set, the flag is recomputed. With pristupNaData
                // 0x01 and mode NO, it becomes true only if PasswordID is 0, HaspInfo is present
                // with variant FCGNet or higher, and PoradoveCisloKlice is neither 0 nor 0xFFFF.
                // With 0x03 the flag stays true.
                if ((pristupNaData & 0x03) != 0x03) // запрос на отправку предварительный в окно
                    flagZadaniReklamace = (elgasIIDevice.PasswordID == 0) && (HaspInfo != null && HaspInfo.VariantaSW >= HASP_Info.VARIANT_SW.FCGNet && HaspInfo.PoradoveCisloKlice != 0 && HaspInfo.PoradoveCisloKlice != 0xffff);
            }

            bool flagHeslovatNaRDP = flagZadaniReklamace;

            HASP_Info.VARIANT_SW varianta_HESLO = HaspInfo.VariantaSWProPouzitiHesla;

            string heslo_asi_will_not_be_used = "";     // string

            byte[] HESLO = new byte[10];

            // A missing device time is replaced by a fixed DATETIMEFabric so that GetDateTimeUtc
            // can be called below.
            if (timeDevice == null)
                timeDevice = new DATETIMEFabric(new byte[] { 00, 00, 0, 0x01, 0x01, 0x01 }, 000); // нулевое превышение - GMT; на L&G догоняется вырезкой

            // check var1
            if ((varianta_HESLO > HASP_Info.VARIANT_SW.None) && ((elgasIIDevice.InformaceZabezpeceniPristroj?.Typ == TYP.ZADNY) || (elgasIIDevice.InformaceZabezpeceniPristroj?.UrovenBezpecosti != UROVEN_BEZPECNOSTI.JE_ZABEZPECENY)))
            {
                // Case 1 needs a variant above None and a device whose Typ is ZADNY or whose level
                // is anything but JE_ZABEZPECENY. A null InformaceZabezpeceniPristroj also lands
                // here, because a null level compares as different from JE_ZABEZPECENY.
                ClassKeyManager.ForceKeysAndPasswords(0);

                ClassKeyManager.CryptKeys.HesloElgas(HESLO, 0, varianta_HESLO, HaspInfo.PoradoveCisloKlice, timeDevice.GetDateTimeUtc(), timeOfRead);                  // HESLO 8рис. min+год+day+999/256

                return HESLO;
            }
            // check var2
            if (flagHeslovatNaRDP)
            {
                // Case 2 needs the flag, variant FCGNet or higher and a JE_ZABEZPECENY device. It
                // selects the factory storage and forces keys for the board number.
                if ((varianta_HESLO >= HASP_Info.VARIANT_SW.FCGNet) && (elgasIIDevice.InformaceZabezpeceniPristroj?.UrovenBezpecosti == UROVEN_BEZPECNOSTI.JE_ZABEZPECENY))
                {
                    ChoiceKeyManagerStorage(elgasIIDevice.SourceFactoryPasswordsKeys, elgasIIDevice.FactoryAccesToSourcePasswordsKeys);

                    if (!ClassKeyManager.ForceKeysAndPasswords(elgasIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky/*НУЖНО ТОЛЬКО ДЛЯ ВАРИАНТА 1 (ПО СУТИ ТОЛЬКО ПОВЫШЕНИЕ БЕЗОПАСНОСТИ, т.к. используются случайные ключи)*/))
                    {
                        // A failed ForceKeysAndPasswords is only reported; the handler's answer is
                        // ignored and HesloElgas still fills the block.
                        OnUserRequest?.Invoke(this, new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.PASSWORD));
                    }

                    ClassKeyManager.CryptKeys.HesloElgas(HESLO, 0, varianta_HESLO, HaspInfo.PoradoveCisloKlice, timeDevice.GetDateTimeUtc(), timeOfRead);                  // HESLO 8рис. min+год+day+999/256

                    return HESLO;
                }
            }
            // check var3
            if (flagHeslovatNaRDP)
            {
                // Case 3 starts from the device's own Password. The user is asked, or the user
                // storage searched, only when that Password is empty.
                heslo_asi_will_not_be_used = elgasIIDevice.Password;   // Chranim heslo ENG
                if (string.IsNullOrEmpty(heslo_asi_will_not_be_used)) //NULL
                {
                    if (elgasIIDevice.SourceUserPasswordsKeys == EnumSourcePasswordsKeys.FILE)
                    {
                        MyProgressChangedEventArgs myProgressChangedEventArgs = new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.ENTER_PASSWORD);

                        if (OnUserRequest?.Invoke(this, myProgressChangedEventArgs) is EventReturn.No)
                        {
                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                        }

                        if (myProgressChangedEventArgs.DataObject is Password_ID)
                        {
                            elgasIIDevice.Password = (myProgressChangedEventArgs.DataObject as Password_ID).Password;
                            elgasIIDevice.PasswordID = (myProgressChangedEventArgs.DataObject as Password_ID).ID;
                            heslo_asi_will_not_be_used = elgasIIDevice.Password;
                        }
                    }
                    else
                    {
                        ChoiceKeyManagerStorage(elgasIIDevice.SourceUserPasswordsKeys, elgasIIDevice.UserAccesToSourcePasswordsKeys);

                        // Without security info no lookup is made; the password stays null and
                        // becomes empty below.
                        heslo_asi_will_not_be_used = elgasIIDevice.InformaceZabezpeceniPristroj == null ? null : ClassKeyManager.LoadPassword(elgasIIDevice.PasswordID, elgasIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky);

                        if (string.IsNullOrEmpty(heslo_asi_will_not_be_used))
                        {
                            heslo_asi_will_not_be_used = "";
                            MyProgressChangedEventArgs myProgressChangedEventArgs = new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR, TYPEERRORCOMMUNICATION.NOT_FOUND_PASSW_KEY);

                            // Any answer other than No continues with an empty password, so the
                            // block carries only the PasswordID.
                            if (OnUserRequest?.Invoke(this, myProgressChangedEventArgs) is EventReturn.No)
                            {
                                throw new NackException(TYPEERRORCOMMUNICATION.NOT_FOUND_PASSW_KEY);
                            }
                        }
                    }
                }
            }

            if (heslo_asi_will_not_be_used == null) heslo_asi_will_not_be_used = "";

            // Up to six password bytes go to positions 0..5 and the PasswordID to 6..7 in the
            // machine's byte order, while bytes 8 and 9 stay zero. For example, "AB" fills
            // positions 0 and 1 and leaves 2..5 zero.
            Buffer.BlockCopy(PARAM.GetAnsiStringFromUnicode(heslo_asi_will_not_be_used), 0, HESLO, 0, Math.Min(6, heslo_asi_will_not_be_used.Length));
            Buffer.BlockCopy(BitConverter.GetBytes(elgasIIDevice.PasswordID), 0, HESLO, 6, 2);                          // ID od HASP

            if (modPassword == MOD_PASSWORD.MOD_HESLO_ZAPIS_KODOVAT)
            {
                // With a nonzero PasswordID, or without the flag, a variant above None is reset to
                // 0 before encoding.
                if ((elgasIIDevice.PasswordID != 0) || !flagHeslovatNaRDP)
                {
                    if (varianta_HESLO > HASP_Info.VARIANT_SW.None) varianta_HESLO = 0;
                } // инниц. по "левой" схеме, либо есть иные сведения, пароли пред. в STANDARD
                // Shifts bytes 0..7 two places right into 2..9, leaving bytes 0 and 1 with their
                // old values. HesloElgas then works on the block from offset 0 with index 0.
                Buffer.BlockCopy(HESLO, 0, HESLO, 2, 8);
                ClassKeyManager.CryptKeys.HesloElgas(HESLO, 0, varianta_HESLO, 0 /*это индекс если делать варик по-левой - не будем в принципе не будем*/, timeDevice.GetDateTimeUtc(), timeOfRead);                  // HESLO 8рис. min+год+day+999/256
            }

            return HESLO;
        }
    }
}
