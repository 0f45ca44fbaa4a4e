/*
 * Accepts the acknowledgement of a firmware download. A one-byte reply makes Build throw; a reply
 * of any other length is kept as Data.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIDownloadFw01Response : IBuildableObject
    {
        public byte[] Data { get; private set; }

        public void Build(byte[] buildData)
        {
            //jen potvrzeni o oprevzeti dat
            if (buildData.Length == 1)
                throw new Exception();
            Data = buildData;
        }
    }
}
