using System.Text;
using System.Xml.Serialization;


namespace Obvivo.Comms.Core.DataFabric
{     
    /// <summary>
    /// Stav
    /// </summary>
    public enum STATES : int
    {
        /// <summary>
        /// NONE is 0, the default, so an operation counts as not started until it is set to
        /// EXECUTE.
        /// </summary>
        NONE = 0,
        EXECUTE = 1,
        END = 2,
    }
    
    /// <summary>
    /// Vysledek jednotlivych poli
    /// </summary>
    public enum RESULTS : int
    {
        /// <summary>
        /// NONE is 0, the default, and is distinct from every real outcome from 1 up.
        /// </summary>
        NONE = 0,
        
        UNFINISHED = 1, // neukoncen
        
        ERROR = 2,// chyba                   
        
        OK = 3, // vse v poradku           

        /// <summary>
        /// FINISHED marks the last packet of a series, while OK marks a single packet that
        /// succeeded. A loop over packets stops on FINISHED and not on OK.
        /// </summary>
        FINISHED = 4, // posledni paket v rade           

        /// <summary>
        /// ve verifikaci je navic navratova hodnota OK_NOCHANGED!
        /// </summary>
        OK_NOCHANGED = 5,
    }

    #region MyRegion

    #endregion
    #region message
    #region "zpraky o uspesnosti na promitnuti do prohlizece, voleno dle vstupu v systemu "
    
    #endregion
    #endregion

    #region TYP PRISTROJ PRO MODBUS
    /// <summary>
    /// Konfigurace komunikace pro konkretni pristroj pres Modbus.
    /// </summary>
    public enum TYP_PRISTROJ_MODBUS : int
    {
        /// <summary>
        /// DEFAULT is 0, so an unset field uses the default Modbus configuration and no
        /// device-specific one.
        /// </summary>
        DEFAULT = 0,
        MECI_CDV12 = 1,
        UNIFLO_1200 = 2,
    }

    /// <summary>
    /// Typ mapovani pameti
    /// </summary>
    public enum TYP_MODBUS_MAPA : int
    {
        /// <summary>
        /// MODICON is 0 and is the memory map an unset field gets. MECY is the only other map.
        /// </summary>
        MODICON = 0,
        MECY = 1,
    }
    #endregion
}
