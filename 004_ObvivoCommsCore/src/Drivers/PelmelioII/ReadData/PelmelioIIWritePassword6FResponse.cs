/*
 * Accepts only an empty reply to the 6F password write.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWritePassword6FResponse : IBuildableObject
    {
        private byte[] m_Data;
        public byte[] Data
        {
            get { return m_Data; }
            private set { m_Data = value; }
        }

        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            // Any payload throws, so Data ends up empty.
            if (buildData.Length != 0)
                throw new Exception();

            Data = buildData;
        }

        #endregion
    }
}
