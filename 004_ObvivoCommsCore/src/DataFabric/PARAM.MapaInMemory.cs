using System;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Oblast mapy v pameti
        /// </summary>
        public class MapaInMemory : ICloneable
        {
            /// <summary>
            /// Adresa
            /// </summary>
            public uint Adresa;

            /// <summary>
            /// Delka
            /// </summary>
            public ushort Delka;

            /// <summary>
            /// Prvek
            /// </summary>
            public PARAM.PRVEKMAPY Prvek;

            /// <summary>
            /// Prvek2
            /// </summary>
            public PARAM.PRVEKMAPY Prvek2;

            /// <summary>
            /// Clone
            /// </summary>
            /// <returns></returns>
            public object Clone()
            {
                // MemberwiseClone copies Adresa and Delka; both map elements are then cloned, so
                // the copy shares no element with the original.
                PARAM.MapaInMemory result = (PARAM.MapaInMemory)MemberwiseClone();
                // A null element stays null in the copy.
                result.Prvek = (PARAM.PRVEKMAPY)Prvek?.Clone();
                result.Prvek2 = (PARAM.PRVEKMAPY)Prvek2?.Clone();

                return result;
            }

            /// <summary>
            /// ToString
            /// </summary>
            /// <returns></returns>
            public override string ToString() => "Adr. 0x" + this.Adresa.ToString() + " Len 0x" + this.Delka.ToString() + " Prvek:" + this.Prvek?.ToString();
        }
    }
}
