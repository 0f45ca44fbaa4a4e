/*
 * Keeps a reply of at least nine bytes as the raw actual-values array. Shorter replies make Build
 * throw.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadActualValues64Response : IBuildableObject
    {
        public byte[] ArrayActualValues { get; private set; }

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 9)
                throw new Exception();
            ArrayActualValues = buildData;
        }
    }
}
