/*
 * Keeps the reply to the Toshiba command write, or throws a NACK for a one-byte reply.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteCommandToshiba72Response : IBuildableObject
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
             if (buildData.Length == 1)
                throw new NackException(buildData[0], PacketGroup.WriteCommandToshiba72);

            // Every other length, including empty, is stored unchanged.
            Data = buildData;
        }

        #endregion
    }
}
