namespace Obvivo.Comms.Core.DataFabric
{
    public enum ARCHIVETYPE
    {

        ARCHIVEXTREMU = 0,
        ARCHIVDATOVY = 1,
        ARCHIVBINARNI = 2,
        ARCHIVDENNI = 3, 
        ARCHIVMESICNI = 4, 
        ARCHIVNASTAVENI = 5, 
        ARCHIVRYCHLY1 = 6, 
        ARCHIVRYCHLY2 = 7, 
        ARCHIVSTATUSU = 8, 
        ARCHIVFAKTURACNI = 9, 
        ARCHIVSLOZENIPLYNU = 10,
        ARCHIVDIAGNOSTIKA = 11,
        ARCHIVKOMUNIKACE = 12,
        ARCHIVVYJIMKA = 13,

        /// <summary>
        /// Past 13 the values are sparse and out of order, so code must not assume a continuous
        /// range.
        /// </summary>
        ARCHIVDIAGNOSTIKYTOVARNI = 252, // eArchivTovarni
        ARCHIVCTR = 253,            // eArchivCTR
        ARCHIVCTRSMS = 224,         // eArchivCTR_SMS
        OKAMZITEHODNOTY = 255,      //  eArhivInstant
    }

    public enum DIAGNOSTIK_NODE
    {
        INTERNICOM = 0,

        RESETPRISTROJE = 1,

        ZAPBATERIE = 2,

        RESETKLAVESNICE = 3,

        FIRMWARE = 4,

        /// <summary>
        /// CAS_DISPLEJ shares value 4 with FIRMWARE. In the same way, 9 and 10 each have two names,
        /// so Enum.ToString and switch statements cannot tell the pair apart.
        /// </summary>
        CAS_DISPLEJ = 4,

        CRCPOCITADEL = 5,

        RESETARCHIV = 6,

        GPRSPRIPOJENI = 7,

        GPRSCHYBAPRIP = 8,

        POCET_SERTXD = 9,

        HODNOTA_BAT = 9,

        POCET_SERRXD = 10,

        HODNOTA_BATMODEM = 10,

        CAS_NADPROUD_MODEM = 11,

        CAS_KOMUNIKACE = 12,

        CAS_BATERIE = 13,

        POCET_TCP_DAT = 14,

        RESETARCHIVNAST = 15,

        CRCTABULEK = 16,

        POSLCHYBA_MODEM = 17,

        CAS_BACKUP = 18,

        /// <summary>
        /// The modem memory and the counter memory are both encoded in this one node.
        /// </summary>
        ARCHIV_MEMORY = 19, // Coding the value of the memory of the modem and the memory of the counter
    }

    /// <summary>
    /// The members are numbered implicitly from 0 to 31, so inserting or reordering a member shifts
    /// every value after it.
    /// </summary>
    public enum DIAGNOSTIC_MODE_E3
    {
        HODNOTA_BATPRISTROJ = 0,
        HODNOTA_BATINTMODEM,
        HODNOTA_NAPSYST,
        CAS_BATPRISTROJ,
        POCET_VYPADEKEXT,
        POCET_VYMENABATEVC,
        CAS_BATINTMODEM,
        POCET_MODEMVYPADEKEXT,
        POCET_VYMENABATMODEM,
        CAS_BATZAL,
        POCET_OPUSTENIBACKUP,
        POCET_RSTPRISTROJE,
        POCET_RSTUZIVATEL,
        CAS_DISPSVITI,
        CAS_NADPROUD,
        POCET_INTBUS,
        CAS_KOMUNPRISTROJ,
        POCET_GPRSPRIPOJENI,
        POCET_GPRSCHYBAPRIP,
        POCET_TCPPRENESENODAT,
        CAS_INTMODEM,
        POCET_INTMODEM,
        POSLCHYBA_MODEM1,
        POSLCHYBA_MODEM2,
        POCET_KLAVRUSENI,
        POCET_KLAVSTISK,
        POCET_CRCPOCITADEL,
        POCET_RESETARCHIV,
        POCET_CHYBAFLASH,
        POCET_CRCTABULEK,
        POCET_RESETARCHIVNAST,
        POCET_ULOZENI_PAR
    }
    
    public enum KANALMODEM
    {
        /// <summary>
        /// The two channel values are separate high bits, 0x40 and 0x80.
        /// </summary>
        None = 0x00,
        KanalModem1 = 0x40,
        KanalModem2 = 0x80
    }

    public enum KOMUNIKACNIKANAL
    {
        KanalNone = 0x00,
        KanalSMS = 0x01,
        KanalGPRS = 0x02,
        KanalGSM = 0x03
    }

    public enum UROVEN_BEZPECNOSTI
    {
        NEZNAMY = -1,
        UMI_BYT_ZABEZPECENY = 0,
        JE_ZABEZPECENY = 1
    }

    public enum CTR_TYPE_QLF
    {
        VALID_OK = 0,       // Validn1 hodnota. Data je hodnota bez jakýkoli p9íznak9.
        VALID_MAINTENANCE = 8, //* Hodnota zasahována v servisním režimu
        VALID_INVALID = 16, // Nevalidní hodnota
        VALID_DST = 32,     // základ/zimní ?as (DST=Daylight Saving Time)
        /// <summary>
        /// VALID_UNUSED and VALID_MASKA are both 24, which is 8 | 16. That equals VALID_MAINTENANCE
        /// plus VALID_INVALID, so ANDing a qualifier with it isolates those two flags.
        /// </summary>
        VALID_UNUSED =24,   // p1íznak pou¾it pouze pro VALID_MAINTENANCE + VALID_INVALID + VALID_MASKA;
        VALID_MASKA =24,    // p1íznak pou¾it pro VALID_MAINTENANCE + VALID_INVALID - pro provád1ní AND s p?íznakem validity.
    }

    public enum CTR_TYPE_ATTW
    {
        /// <summary>
        /// The values are single bits 1, 2, 4 and 8, so they can be combined.
        /// </summary>
        CTR_TYPE_QLF = 1,  //* typ promenne qualitatevni
        CTR_TYPE_VAL = 2,  //* typ promenne number
        CTR_TYPE_ACCESS = 4,    //* typ promenne read write availability
        CTR_TYPE_DEF = 8,   //* typ promenne default preset value
    }

    public enum PROTOCOLS
    {
        ELGAS = 0,
        QMD = 1,
        RDS = 2,
        MODBUS = 3,
        DMBRADIO = 4,
        DMB = 5,
        DETEKOVAT = 6,
        TRANSPARENTNI = 7,
        SNAM = 8,
        DLMS = 9,
        DLMS_IR = 10,
        RMG_M900 = 11,
        CTR = 12,
        MODBUS_IGD = 13,
        MODBUS_TCP = 14,
        GAZ_MODEM = 15,
        CTR_EN = 16
    }

}
