/*
 * Accepts a firmware-download-start reply of zero or two bytes and derives JeLoader from it.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIStartDownloadFw0DResponse : IBuildableObject
    {
        private byte[] m_Data;
        public byte[] Data
        {
            get { return m_Data; }
            private set { m_Data = value; }
        }

        private bool m_JeLoader;
        public bool JeLoader
        {
            get { return m_JeLoader; }
            private set { m_JeLoader = value; }
        }

        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            // Exactly 0 or 2 bytes pass; lengths 1, 3 and above throw.
            if (buildData.Length != 0 && !(buildData.Length == 2))
                throw new Exception();

            Data = buildData;
            // True is the default. Only the exact pair checked below turns it off.
            JeLoader = true;

            if (Data != null)
            {
                // Only 0xA5 followed by 0x5A clears the flag. An empty reply or any other two
                // bytes leave it true.
                if (Data.Length >= 2 && Data[0] == (byte)'\xA5' && Data[1] == (byte)'\x5A')
                    JeLoader = false;
            }
        }

        #endregion
    }
}
