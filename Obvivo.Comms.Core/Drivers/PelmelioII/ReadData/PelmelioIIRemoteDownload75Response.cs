/*
 * Decodes the reply into RemoteDownloadAnswer. Replies shorter than 2 bytes are rejected, and so
 * are replies whose second byte is 1 unless they are exactly 6 bytes long.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIRemoteDownload75Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 2 || (buildData.Length != 6 && buildData[1] == 1))
                throw new Exception();
            Data = new RemoteDownloadAnswer(new MemoryStream(buildData));
        }

        public RemoteDownloadAnswer Data { get; private set; }
    }
}
