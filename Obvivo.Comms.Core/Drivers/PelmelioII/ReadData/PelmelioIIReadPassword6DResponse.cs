/*
 * Accepts only an 8-byte reply and keeps those bytes as Data. Any other length throws.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadPassword6DResponse : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length != 8)
                throw new Exception();

            Data = buildData;
        }

        public byte[] Data { get; private set; }
    }
}
