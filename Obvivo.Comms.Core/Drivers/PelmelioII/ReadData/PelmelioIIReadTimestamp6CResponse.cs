/*
 * Decodes a 6-byte timestamp at the start of the reply, then an optional device information block
 * after it. It also decides whether jeLoader is set: either the block's type is HODNOTYCITACU, or
 * the block is absent and the timestamp equals one fixed date and time.
 */
using System;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.INFORMACE_ZABEZPECENY_PRISTROJ;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadTimestamp6CResponse : IBuildableObject
    {
        public override string ToString()
        {
            // In the loader case only the marker text is returned, without the time.
            if (jeLoader)
                return "JeLoader, ";
            else
                return "Time=[" + Time + "], " + InformaceZabezpeceniPristroj;
        }

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 6)
                throw new Exception();

            Time = new DATETIMEFabric(buildData, 0);

            // jeLoader is reset on every Build so that a value from a previous reply does not
            // carry over.
            jeLoader = false;

            // The block is parsed only when the reply holds 6 bytes plus the length reported by a
            // default instance.
            if (buildData.Length >= 6 + new INFORMACE_ZABEZPECENY_PRISTROJ().Delka)
            {
                InformaceZabezpeceniPristroj = new INFORMACE_ZABEZPECENY_PRISTROJ(buildData, 6, 0);
                if (InformaceZabezpeceniPristroj.Typ == Enums.TYP.HODNOTYCITACU)
                {
                    jeLoader = true;
                }
            }
            else
            {
                // When the reply is too short, a default block is used with the security level set
                // to NEZNAMY.
                InformaceZabezpeceniPristroj = new INFORMACE_ZABEZPECENY_PRISTROJ();
                InformaceZabezpeceniPristroj.UrovenBezpecosti = Enums.UROVEN_BEZPECNOSTI.NEZNAMY;
                if (Time.Second == 13 && Time.Minute == 34 &&
                 Time.Hour == 16 && Time.Day == 22 &&
                 Time.Month == 5 && Time.Year == 2013)
                {
                    InformaceZabezpeceniPristroj.Typ = Enums.TYP.HODNOTYCITACU;
                    jeLoader = true;
                }
            }
        }

        public DATETIMEFabric Time { get; private set; }
        public INFORMACE_ZABEZPECENY_PRISTROJ InformaceZabezpeceniPristroj { get; private set; }
        public bool jeLoader { get; private set; }
    }
}
