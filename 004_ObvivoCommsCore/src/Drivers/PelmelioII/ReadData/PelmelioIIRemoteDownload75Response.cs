/*
 * Checks the length of the remote-download reply and parses it into a RemoteDownloadAnswer.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIRemoteDownload75Response : IBuildableObject
    {
        private RemoteDownloadAnswer m_Data;
        public RemoteDownloadAnswer Data
        {
            get { return m_Data; }
            private set { m_Data = value; }
        }

        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            // Under two bytes always fails. A second byte of 1 also requires exactly six bytes: a
            // four-byte reply with byte 1 equal to 1 throws, while a two-byte reply with byte 1
            // equal to 0 passes.
            if (buildData.Length < 2 || (buildData.Length != 6 && buildData[1] == 1))
                throw new Exception();

            Data = new RemoteDownloadAnswer(new MemoryStream(buildData));
        }

        #endregion
    }
}
