/*
 * Keeps a reply of at least five bytes as Data, and shorter replies throw. Data is an empty array
 * until then.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadArchives7CResponse : IBuildableObject
    {
        public byte[] Data { get; private set; } = new byte[] { };

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 5)
                throw new Exception();
            Data = buildData;
        }
    }
}
