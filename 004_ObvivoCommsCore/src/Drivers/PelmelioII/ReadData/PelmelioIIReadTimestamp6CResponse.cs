/*
 * Parses the reply to the timestamp read. The first six bytes become the device time through
 * DATETIMEFabric, and a secure-device info block may follow them. The jeLoader flag is set from
 * the block's type when the block is present. When the block is missing, the flag is set only when
 * the time equals one fixed timestamp. ToString then writes either the time and info tags or a
 * lone loader tag.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadTimestamp6CResponse : IBuildableObject
    {
        private DATETIMEFabric m_Time;
        public DATETIMEFabric Time
        {
            get { return m_Time; }
            private set { m_Time = value; }
        }

        private INFORMACE_ZABEZPECENY_PRISTROJ m_InformaceZabezpeceniPristroj;
        public INFORMACE_ZABEZPECENY_PRISTROJ InformaceZabezpeceniPristroj
        {
            get { return m_InformaceZabezpeceniPristroj; }
            private set { m_InformaceZabezpeceniPristroj = value; }
        }

        private bool m_jeLoader;
        public bool jeLoader
        {
            get { return m_jeLoader; }
            private set { m_jeLoader = value; }
        }

        public override string ToString()
        {
            // A loader reply prints only the loader tag, so the time and info are left out of the
            // text.
            if (!jeLoader)
                return "<TIME>" + Time + "</TIME><SECURE_INFO>" + InformaceZabezpeceniPristroj + "</SECURE_INFO>";

            return "<LOADER>1</LOADER>";
        }

        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            // The time is read from offsets 0 to 5, so anything shorter is rejected with a plain
            // Exception.
            if (buildData.Length < 6)
                throw new Exception();

            Time = new DATETIMEFabric(buildData, 0);
            // Reset before the checks below, so a second Build on the same instance doesn't keep
            // an earlier true.
            jeLoader = false;

            // A default instance is built only to read Delka, so the block is parsed only when it
            // fits whole after the six time bytes.
            if (buildData.Length >= 6 + (new INFORMACE_ZABEZPECENY_PRISTROJ()).Delka)
            {
                InformaceZabezpeceniPristroj = new INFORMACE_ZABEZPECENY_PRISTROJ(buildData, 6, 0);
                if (InformaceZabezpeceniPristroj.Typ == Enums.TYP.HODNOTYCITACU)
                    jeLoader = true;
            }
            else
            {
                // A short reply still gets a non-null info object, marked with the unknown
                // security level.
                InformaceZabezpeceniPristroj = new INFORMACE_ZABEZPECENY_PRISTROJ();
                InformaceZabezpeceniPristroj.UrovenBezpecosti = Enums.UROVEN_BEZPECNOSTI.NEZNAMY;

                // All six time fields must match; a difference in any one, even the second, leaves
                // jeLoader false.
                if (Time.Second == 13 && Time.Minute == 34 && Time.Hour == 16 && Time.Day == 22 && Time.Month == 05 && Time.Year == 2013)
                {
                    InformaceZabezpeceniPristroj.Typ = Enums.TYP.HODNOTYCITACU;
                    jeLoader = true;
                }
            }
        }

        #endregion

    }
}
