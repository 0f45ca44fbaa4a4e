/*
 * Accepts the reset reply only when it is empty.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIResetDevice6BResponse : IBuildableObject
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
            // Any payload at all is rejected, so after success Data is always an empty array.
            if (buildData.Length != 0)
                    throw new Exception();

            Data = buildData;
        }

        #endregion
    }
}
