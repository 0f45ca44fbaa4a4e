namespace Obvivo.Comms.Core.Devices
{
    /// <summary>
    /// These are the places from which device passwords or keys can be loaded.
    /// </summary>
    public enum EnumSourcePasswordsKeys { DEFAULT, FILE, LOCAT_NET, INTERNET, }
}
