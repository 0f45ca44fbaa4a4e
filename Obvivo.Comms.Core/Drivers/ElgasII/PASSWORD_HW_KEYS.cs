/*
 * Six members take implicit values 0 to 5 by declaration order, so reordering changes them.
 */
namespace Obvivo.Comms.Core.Drivers.ElgasII
{
    public enum PASSWORD_HW_KEYS
    {
        KLICZADNY,
        KLICSERVISNI,
        KLICMETROLOG,
        KLICPARTNER,
        KLICTOVARNI,
        KLICHOLKUP
    }

}
