namespace Obvivo.Comms.Core.Devices
{
    /// <summary>
    /// These are the places from which device passwords or keys can be loaded.
    /// DictionaryData: no stored source, the KEY / password settings given to DriverBase are used.
    /// </summary>
    public enum EnumSourcePasswordsKeys { DEFAULT, FILE, LOCAT_NET, INTERNET, DictionaryData = DEFAULT, }
}
