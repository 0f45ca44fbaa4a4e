/*
 * Accepts only an empty reply and stores it as Data. Any non-empty reply throws.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadSynchronTime71Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length != 0)
                throw new Exception();
            Data = buildData;
        }

        public byte[] Data { get; private set; }
    }
}
