// Placeholders for obfuscated string tables that are not in the repo. They decode nothing and hold
// no text: each member gives "#" plus its id (the number, or the member's own name), and the byte
// helper hands its input back unchanged. They exist only so that the code compiles.
using System.Runtime.CompilerServices;

namespace Obvivo.Comms.Core
{
    internal static class StringPlaceholder
    {
        /// <summary>
        /// The compiler fills id with the calling member's name when no argument is given, so a
        /// getter such as TxtParameter returns "#TxtParameter"; an explicit argument wins, and an
        /// explicit null gives just "#".
        /// </summary>
        internal static string Id([CallerMemberName] string id = null) => "#" + id;
    }

    public static class dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd
    {
        /// <summary>
        /// Returns "#" followed by the id in decimal, so 42 gives "#42" and -3 gives "#-3"; the
        /// same id always gives the same text.
        /// </summary>
        public static string dje_zVK9F2GYL_ejd(int id) => "#" + id;
    }

    public static class StaticScriptPelmelio
    {
        /// <summary>
        /// Returns the very array it was given, not a copy, so a caller that changes the result
        /// also changes its input; null comes back as null.
        /// </summary>
        public static byte[] dje_zFTNWDNGZ_ejd(byte[] data) => data;
    }

    public static class StringDecoder
    {
        /// <summary>
        /// Same format as the other numeric lookups: 7 gives "#7".
        /// </summary>
        public static string Decode(int id) => "#" + id;
    }

    public static class StringResources
    {
        /// <summary>
        /// Same format again: 7 gives "#7", so texts from different classes with equal ids cannot
        /// be told apart.
        /// </summary>
        public static string Get(int id) => "#" + id;
    }

    /// <summary>
    /// Each getter builds its text on every access through StringPlaceholder.Id, which receives the
    /// property name, so these texts can be compared only by value, never by reference.
    /// </summary>
    public static class ResourcesText
    {
        public static string TxtChangingSetup => StringPlaceholder.Id();
        public static string TxtErrorInCompress => StringPlaceholder.Id();
        public static string TxtOperationNotProcessed => StringPlaceholder.Id();
        public static string TxtParameter => StringPlaceholder.Id();
        public static string TxtPrazdnaPaternaOdpreni => StringPlaceholder.Id();
        public static string TxtReadDiagnostic => StringPlaceholder.Id();
        public static string TxtReadingData => StringPlaceholder.Id();
        public static string TxtWriteDataFromObject => StringPlaceholder.Id();
        public static string TxtWriteDataToObject => StringPlaceholder.Id();
        public static string TxtWritingActualValue => StringPlaceholder.Id();
        public static string TxtWrongLengthOfAnswer => StringPlaceholder.Id();
    }

    /// <summary>
    /// As in ResourcesText, each value is "#" plus the property name, e.g. ACTIVATION gives
    /// "#ACTIVATION"; a rename changes the text.
    /// </summary>
    public static class CommunicationString
    {
        public static string ACTIVATION => StringPlaceholder.Id();
        public static string DOWNLOADING => StringPlaceholder.Id();
        public static string TO_DEVICE_WAITING_FOR_ACTIVATION => StringPlaceholder.Id();
        public static string VERIFYNG_FW => StringPlaceholder.Id();
    }

    public static class IDSRESOURCE
    {
        public static string IDSRESOURCESTRING_NEPLATNE => StringPlaceholder.Id();
        public static string IDSRESOURCESTRING_OK => StringPlaceholder.Id();
        public static string IDSRESOURCESTRING_VYMENA_KALIBRACNI_JEDNOTKA => StringPlaceholder.Id();
        public static string IDSRESOURCESTRING_ZACATEK_VYMENY_ENKODERU => StringPlaceholder.Id();
    }

    /// <summary>
    /// Getters here carry long names, and the whole name ends up in the text, e.g.
    /// DRIVERS_ELGAS_II_MSG1 gives "#DRIVERS_ELGAS_II_MSG1".
    /// </summary>
    public static class MainObvivoCommsCoreResources
    {
        public static string DRIVERS_ELGAS_II_MSG1 => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_MSG2 => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_HEX => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_HEX5 => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_INFO5 => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_INFO6 => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_INFO7 => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_06_ELGAS_II_READ_STACK_CRC_RESPONSE_INFO8 => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_ADDRESS => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_NR_DEV => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_PARAM_CLEAR_DATA => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_PERCENTS => StringPlaceholder.Id();
        public static string DRIVERS_ELGAS_II_READ_DATA_60_ELGAS_II_READ_PARAMETERS_6_0_RESPONSE_STATION_NAME => StringPlaceholder.Id();
    }

    public static class STRINGID
    {
        public static string READ_CURRENT_TIME => StringPlaceholder.Id();
    }

    /// <summary>
    /// Same pattern: NULL_MODIFY gives "#NULL_MODIFY".
    /// </summary>
    public static class Texts
    {
        public static string NULL_MODIFY => StringPlaceholder.Id();
        public static string PRUMYSLOVY => StringPlaceholder.Id();
        public static string STACIONAR => StringPlaceholder.Id();
    }
}
