/*
 * Checks that the version reply is at least 28 bytes and passes it to IdentifikaceSW through a
 * stream.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadVersion04Response : IBuildableObject
    {
        private IdentifikaceSW m_Data;
        public IdentifikaceSW Data
        {
            get { return m_Data; }
            private set { m_Data = value; }
        }

        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 28)
                throw new Exception();

            // A length byte and a zero byte are written in front of the payload. The stream is
            // then rewound so IdentifikaceSW reads from its first byte, for example 28, 0 and then
            // the 28 payload bytes.
            MemoryStream ms = new MemoryStream();
            ms.WriteByte((byte)buildData.Length);
            ms.WriteByte(0); // Byte selection
            ms.Write(buildData, 0, buildData.Length);
            ms.Position = 0;

            Data = new IdentifikaceSW(ms);
        }

        #endregion
    }
}
