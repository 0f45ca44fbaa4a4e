/*
 * Rejects replies shorter than 2 bytes, and 2-byte replies whose second byte is zero. Nothing is
 * stored.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteActualValue65Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 2 ||
                (buildData.Length == 2 && buildData[1] == 0))
                throw new Exception();
        }
    }
}
