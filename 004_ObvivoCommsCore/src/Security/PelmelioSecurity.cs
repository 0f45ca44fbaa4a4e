using System;

using KeyManager;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Security
{
    using Obvivo.Comms.Core.DataFabric;
    using Obvivo.Comms.Core.Devices;

    public partial class PelmelioSecurity
    {
        internal PelmelioIIDevice pelmelioIIDevice;
        
        public PelmelioSecurity(ref ushort passwID, ref string passw, ref PelmelioIIDevice pelmelioIIDevice) : this()
        {
            this.pelmelioIIDevice = pelmelioIIDevice;
        }

        public event DataFabric.PARAM.UserRequest OnUserRequest;

        
        /// <summary>
        /// Vyžádá si od uživatele heslo pro komunikaci, pokud heslo nebo jeho ID nejsou zadány.
        /// </summary>
        void GetUserPasswordIfNeed()
        {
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
            if ((int)AHoHASP.HASP.HaspInfo.VariantaSW >= 3 && (string.IsNullOrEmpty(init_string) || init_string.Contains("PELMELIO")))
            {
                ClassKeyManager.PGPSetPelmelioKey();
            }
            else
            {
                this.GetUserPasswordIfNeed();
                if (!string.IsNullOrEmpty(init_string))
                {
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
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.NOT_SPECIFIED_SOURCE_KEY_PASSW);
            }
        }
    }
}
