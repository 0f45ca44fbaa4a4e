/*
 * Stores the reply bytes as Data. A one-byte reply is rejected with an exception.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadRawMemory03Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
                throw new Exception();

            Data = buildData;
        }

        public byte[] Data { get; private set; }
    }
}
