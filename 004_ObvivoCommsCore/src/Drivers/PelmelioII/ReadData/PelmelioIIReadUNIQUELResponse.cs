/*
 * Stores the raw 16-or-more-byte UNIQUEL reply, or throws a NACK for a one-byte reply.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadUNIQUELResponse : IBuildableObject
    {
        private byte[] m_UNIQUEL;
        public byte[] UNIQUEL
        {
            get { return m_UNIQUEL; }
            private set { m_UNIQUEL = value; }
        }

        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            // A single byte is taken as a NACK code and reported with this packet group.
            if (buildData.Length == 1)
                throw new NackException(buildData[0], PacketGroup.ReadUNIQUEL08);
            if (buildData.Length < 16)
                throw new Exception();
            // The caller's array is kept as is, including any bytes past 16.
            UNIQUEL = buildData;
        }

        #endregion
    }
}
