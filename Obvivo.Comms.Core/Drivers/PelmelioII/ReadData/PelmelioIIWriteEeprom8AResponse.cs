/*
 * Keeps a reply of at least 3 bytes as Data. Shorter replies throw.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteEeprom8AResponse : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 3)
                throw new Exception();

            Data = buildData;
        }

        public byte[] Data { get; private set; }
    }
}
