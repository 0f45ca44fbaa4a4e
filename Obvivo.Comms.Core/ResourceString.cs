/*
 * Wraps the assembly's resource manager to look up localized strings. It uses those lookups in
 * both directions: from a unit or communication-error enum to display text, and from display text
 * back to a unit or array index. Enum lookups go through tables in Constants that map enum values
 * to resource keys. Reverse lookups compare against text for the current UI culture. The static
 * constructor sets up the manager on first use of the class.
 */
using System;
using System.Resources;
using System.Globalization;
using System.Text;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Properties;

namespace Obvivo.Comms.Core
{ 
    public static class ResourceString
    {
        /// <summary>
        /// Public and writable, so assigning it after the static constructor redirects every lookup
        /// in this class.
        /// </summary>
        public static ResourceManager resourceManager;
        static ResourceString()
        {
            resourceManager = Properties.Resources.ResourceManager;

            // Registering the code-page provider makes legacy code-page encodings available
            // through Encoding.GetEncoding process-wide, and doing it here runs it once when this
            // class is first used.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }
        
        public static String GetString(string resource_id, CultureInfo cultureOther)
        {
            return resourceManager.GetString(resource_id, cultureOther);
        }

        public static String GetString(string resource_id)
        {
            return resourceManager.GetString(resource_id);
        }

        /// <summary>
        /// Units without an entry in Constants.SJednotky give an empty string rather than an
        /// exception.
        /// </summary>
        public static String GetJednotky(Obvivo.Comms.Core.Enums.UNIT id_jednotky)
        {
            if (Constants.SJednotky.ContainsKey(id_jednotky))
            {
                return GetString(Constants.SJednotky[id_jednotky]);
            }
            return "";
        }

        public static String GetJednotky(Obvivo.Comms.Core.Enums.UNIT id_jednotky, CultureInfo cultureOther)
        {
            if (Constants.SJednotky.ContainsKey(id_jednotky))
            {
                return GetString(Constants.SJednotky[id_jednotky], cultureOther);
            }
            return "";
        }

        /// <summary>
        /// Null or empty input returns Default before the scan. Otherwise each enum value is
        /// compared by its current-culture text, and the first match in enum order wins. Units with
        /// no table entry produce an empty string, which the early return keeps from ever matching,
        /// and no match returns unknown.
        /// </summary>
        public static Enums.UNIT GetIdJednotky(string jednotka)
        {
            if (string.IsNullOrEmpty(jednotka))
                return Obvivo.Comms.Core.Enums.UNIT.Default;

            foreach (Obvivo.Comms.Core.Enums.UNIT id_jedn in Enum.GetValues(typeof(Obvivo.Comms.Core.Enums.UNIT)))
                if (GetJednotky(id_jedn) == jednotka)
                    return id_jedn;
            return Obvivo.Comms.Core.Enums.UNIT.unknown;
        }

        /// <summary>
        /// An index outside the array returns an empty string; for example, index 3 on a
        /// three-element array gives "".
        /// </summary>
        public static string GetStringPole(String[] poleStringu, int poradi)
        {
            if ((poradi >= 0)&&(poradi < poleStringu.Length))
            {
                return GetString(poleStringu[poradi]);
            }
            return "";
        }

        /// <summary>
        /// Returns the index of the first key whose localized text equals value. The loop stops
        /// after index 255, so the byte cast cannot overflow. No match also returns 0, the same
        /// result as a match at the first element.
        /// </summary>
        public static Byte GetIdArray(String value, String[] pole)
        {
            for (int j = 0; j < pole.Length && j <= Byte.MaxValue; j++)
                if (GetString(pole[j]) == value) return (byte)j;
            return 0;
        }

        /// <summary>
        /// For EXCEPTION the text is the exception's message, or empty when none is passed. Mapped
        /// types use their resource text, and unmapped types give the numeric value, e.g. 42
        /// becomes "Error: 42".
        /// </summary>
        public static String CommError(Enums.TYPEERRORCOMMUNICATION typeError, Exception exception = null)
        {
            String message = "";
            if (typeError == Enums.TYPEERRORCOMMUNICATION.EXCEPTION)
            {
                if (exception != null)
                    message = exception.Message;
            }
            else
                if (Constants.DictErrorCommunication.ContainsKey(typeError))
                {
                    message = GetString(Constants.DictErrorCommunication[typeError]);
                    // The continue prompt is separated by a blank line and looked up in the
                    // current UI culture, even when a different culture was wanted elsewhere.
                    if (pridejPokracovat(typeError)) message += "\n\n" + resourceManager.GetString("SPokracovat");
                }
                else
                    message = String.Format("Error: {0}", (Int32)typeError);
            return message;
        }

        /// <summary>
        /// True only for the listed error types, which are the ones CommError follows with the
        /// continue prompt.
        /// </summary>
        public static bool pridejPokracovat(Enums.TYPEERRORCOMMUNICATION typChyby)
        {
            return typChyby.In(Enums.TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_BAR_PRESS_TRANSMITER_DOESNT_RESPONSE,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_PRESSURE_TEMPERATURE_TRANSMITTER,
                               Enums.TYPEERRORCOMMUNICATION.MODULE_WITH_ADDR_DOESNT_RESPONSE_CONTINUE,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_PRESSURE_TRANSMITTER,
                               Enums.TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO,
                               Enums.TYPEERRORCOMMUNICATION.LOAD_FW_SW_IS_NEWER,
                               Enums.TYPEERRORCOMMUNICATION.LOAD_FW_SW_IS_OLDER,
                               Enums.TYPEERRORCOMMUNICATION.LOAD_FW_HW_IS_NEWER,
                               Enums.TYPEERRORCOMMUNICATION.LOAD_FW_HW_IS_OLDER,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_ANALOG_TRANSMITER_DOESNT_RESPONSE,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_ENCODER_CONTINUE,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_QMIN_LOW,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_READING_CORRECTED_COUTER,
                               Enums.TYPEERRORCOMMUNICATION.DEVICE_WITH_ADDR_DOESNT_RESPONSE_CONTINUE,
                               Enums.TYPEERRORCOMMUNICATION.DOWNLOADING_OLDER_FW,
                               Enums.TYPEERRORCOMMUNICATION.REALLY_EXCHANGE_ENCODER,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_KEYBOARD_DOESNT_RESPONSE,
                               Enums.TYPEERRORCOMMUNICATION.ERROR_CONFIG_MODULES);
        }
    }
}
