using System;
using System.Globalization;
using System.Text;

namespace Obvivo.Comms.Core
{
    public static class ResourceString
    {
        #region .. Priznaky ..

        /// <summary>
        /// Every lookup in this class goes through this one manager, built over the named resource
        /// set in this assembly.
        /// </summary>
        public static global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(Constants.DocumentResource.c, global::System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// nacte textový řetezec z lokalizovaného resources souboru
        /// </summary>
        /// <param name="resource_id">ID nu resources</param>
        /// <returns>Vraci Text z resources</returns>
        public static string GetString(string resource_id)
        {
            // Uses the current UI culture. A key missing from every fallback culture gives null,
            // not an empty string.
            string value_string = resourceManager.GetString(resource_id);
            return value_string;
        }

        public static string GetString(string resource_id, CultureInfo cultureOther)
        {
            string value_string = resourceManager.GetString(resource_id, cultureOther);
            return value_string;
        }
        /// <summary>
        /// Najde retezec přislušející číselnému kodu jv resource stringu
        /// </summary>
        /// <param name="id_jednotky">Jednotka</param>
        /// <returns>Vráci jednotky.</returns>
        public static string GetJednotky(Enums.UNIT id_jednotky)
        {
            // A unit with no entry in SJednotky yields an empty string rather than an exception.
            return Core.Constants.SJednotky.ContainsKey(id_jednotky)
                ? GetString(Core.Constants.SJednotky[id_jednotky])
                : string.Empty;
        }

        public static string GetJednotky(Enums.UNIT id_jednotky, CultureInfo cultureOther)
        {
            return Core.Constants.SJednotky.ContainsKey(id_jednotky)
                ? GetString(Core.Constants.SJednotky[id_jednotky], cultureOther)
                : string.Empty;
        }

        /// <summary>
        /// přeloží řetězec, vrací jeho nativní kód
        /// </summary>
        /// <param name="jednotka">Stringové vyjádření jednotky</param>
        /// <returns>Vráci id jednotky</returns>
        public static Enums.UNIT GetIdJednotky(string jednotka)
        {
            // Null or empty text maps to Default. Non-empty text that matches no unit maps to
            // unknown.
            if (string.IsNullOrEmpty(jednotka))
            {
                return Enums.UNIT.Default;
            }

            // Matches only against text in the current UI culture, so text produced under another
            // culture returns unknown. If two units share a text, the first in enum order wins.
            foreach (Enums.UNIT x in Enum.GetValues(typeof(Enums.UNIT)))
            {
                if (ResourceString.GetJednotky(x) == jednotka)
                {
                    return x;
                }
            }

            return Enums.UNIT.unknown;
        }

        #endregion .. Priznaky ..

        /// <summary>
        /// Vráci řetězec odpovídající kodu v poli stringů
        /// </summary>
        /// <param name="poleStringu">jednorozměrné pole stringů (např. Constants.SHodnotyAlarmu)</param>
        /// <param name="poradi">index pole udávající Resources id</param>
        /// <returns>Vráci string z lokalizovaného resources souboru</returns>
        public static string GetStringPole(string[] poleStringu, int poradi)
        {
            // An index below zero or past the end gives an empty string.
            return ((poradi >= 0) && (poradi < poleStringu.Length))
                ? GetString(poleStringu[poradi])
                : string.Empty;
        }

        /// <summary>
        /// Vyhledá v poli stringů hodnotu a vrátí její index
        /// </summary>
        /// <param name="value">Hodnota jaká se ma hledat</param>
        /// <param name="pole">Jednorozměrné pole stringů (např. Constants.SHodnotyAlarmu)</param>
        /// <returns>Vráci poradi</returns>
        public static byte GetIdArray(string value, string[] pole)
        {
            // The scan stops at index 255, so the cast to byte cannot wrap.
            for (int i = 0; i < pole.Length && i <= byte.MaxValue; i++)
            {
                if (GetString(pole[i]) == value)
                {
                    return (byte)i;
                }
            }

            // No match also returns 0, the same result as a match at index 0.
            return 0;
        }

        /// <summary>
        /// Vrací textový popis konkrétního typu komunikační chyby
        /// </summary>
        /// <param name="typeError">Typ chyby, která nastala</param>
        /// <param name="exception">Pokud je chyba typu EXCEPTION, tak je možné předat i samotný error</param>
        /// <returns>Vrací popis chyby</returns>
        public static string CommError(Enums.TYPEERRORCOMMUNICATION typeError, Exception exception = null)
        {
            string ret = string.Empty;
            switch (typeError)
            {
                case Enums.TYPEERRORCOMMUNICATION.EXCEPTION:
                    // An EXCEPTION type with no exception object yields an empty string.
                    if (exception != null)
                    {
                        ret = exception.Message;
                    }

                    break;
                default:
                    if (Constants.DictErrorCommunication.ContainsKey(typeError))
                    {
                        ret = GetString(Constants.DictErrorCommunication[typeError]);
                        if (ResourceString.pridejPokracovat(typeError))
                        {
                            // Appends the continue prompt on its own line, also in the current UI
                            // culture.
                            ret = ret + Environment.NewLine + resourceManager.GetString(Constants.CONTINUE); // Pokracovat?
                        }
                    }
                    else
                    {
                        // This format text is used directly, not looked up in resources, and
                        // receives the numeric value of the type.
                        ret = string.Format(Constants.NO_TYP_ERROR_COMM, (int)typeError); // Typ Chyby komunikace neexistuje {0}
                    }

                    break;
            }

            return ret;
        }

        public static bool pridejPokracovat(Enums.TYPEERRORCOMMUNICATION typChyby)
        {
            // Error types whose message ends with the continue prompt. Adding a type here changes
            // its text in CommError.
            return Enums.In(typChyby, new Enums.TYPEERRORCOMMUNICATION[]
            {
                Enums.TYPEERRORCOMMUNICATION.ERROR_DATE_TIME_IN_RECORD,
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
                    Enums.TYPEERRORCOMMUNICATION.ERROR_CONFIG_MODULES

            });
        }
    }
}
