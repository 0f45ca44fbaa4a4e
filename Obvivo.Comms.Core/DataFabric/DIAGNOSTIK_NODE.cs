namespace Obvivo.Comms.Core.DataFabric
{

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


}
