/*
 * Keeps a reply of at least three bytes as Data, and shorter replies throw. Before any Build, Data
 * is an empty array.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadArchives68Response : IBuildableObject
    {
        public byte[] Data { get; private set; } = new byte[] { };

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 3)
                throw new Exception();
            Data = buildData;
        }
    }
}
