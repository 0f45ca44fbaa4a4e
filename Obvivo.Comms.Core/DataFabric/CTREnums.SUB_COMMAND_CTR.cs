/*
 * Numbers the CTR protocol sub-commands; this is one part of the partial CTREnums class, and the
 * other part holds the attribute and validity flag enums. Values 0 to 34 run without gaps, and
 * CTR_EN_TRAMA stands apart at 80, so casting a raw number to this enum gives a named value for
 * only these 36 numbers.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public static partial class CTREnums
    {
        /// <summary>
        /// Vyčíslení definuje všechny dostupné příkazy pro protokol CTR
        /// </summary>
        public enum SUB_COMMAND_CTR //dostupne prikazy
        {
            CTR_EN_RADIOREGISTER_ALL = 0,
            CTR_EN_RADIOREGISTER_PAR = 1,
            CTR_EN_RADIOREGISTER_OH = 2,
            CTR_EN_RADIOTABLEDEO = 3,
            CTR_EN_RADIOTABLEDEC = 4,
            CTR_EN_RADIOTABLEDECF = 5,
            CTR_EN_RADIOTRACE = 6,
            CTR_EN_RADIOTRACEC = 7,
            CTR_EN_RADIOOPTIONAL = 8,
            CTR_EN_RADIOARRAY = 9, //cteni pole
            CTR_EN_RADIOTABLEIDENTIF = 10,
            CTR_EN_RADIOTABLEIDENTIF2 = 11,
            CTR_EN_RADIOEVENTS = 12,
            CTR_EN_RADIOEVENTSTRIGGERS = 13,
            CTR_EN_RADIOACCES = 14,
            CTR_EN_RADIODEFAULT = 15,
            CTR_EN_RADIOWRITEREGISTER = 16,
            CTR_EN_RADIOWRITEDEO = 17,
            CTR_EN_RADIOWRITEDEC = 18,
            CTR_EN_RADIOWRITEDECF = 19,
            CTR_EN_RADIOSECRET = 20,
            CTR_EN_RADIOWRITEACCES = 21,
            CTR_EN_RADIOWRITEDEFAULT = 22,
            CTR_EN_RADIOFORCECALL = 23,
            CTR_EN_RADIOEXECUTE = 24,
            CTR_EN_RADIOTESTOBJEKTU = 25,
            CTR_EN_RADIOTRAMADEO = 26,
            CTR_EN_RADIOTRAMADEC = 27,
            CTR_EN_RADIOTRAMADECF = 28,
            CTR_EN_RADIOTRAMAIDENTIF = 29,
            CTR_EN_RADIOTRAMAIDENTIF2 = 30,
            CTR_EN_BUTTONIDENTIF = 31,
            CTR_EN_BUTTONEVENT = 32,
            CTR_EN_BUTTONENDSESSION = 33,
            CTR_EN_RADIORCAS = 34,
            /// <summary>
            /// This is the only value outside the contiguous range 0 to 34.
            /// </summary>
            CTR_EN_TRAMA = 80,
        }
    }
}
