/*
 * Accepts only an empty reply for the FTP init group. Any returned byte makes Build throw.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIInitFTP78Response : IBuildableObject
    {
        public byte[] Data { get; private set; }

        public void Build(byte[] buildData)
        {
            if (buildData.Length != 0)
                throw new Exception();
            Data = buildData;
        }
    }
}
