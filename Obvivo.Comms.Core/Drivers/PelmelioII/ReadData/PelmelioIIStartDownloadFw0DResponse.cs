/*
 * Accepts an empty or 2-byte reply. JeLoader stays true unless the two bytes are 0xA5 followed by
 * 0x5A.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIStartDownloadFw0DResponse : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length != 0 &&
                buildData.Length != 2)
                throw new Exception();
            Data = buildData;

            JeLoader = true;
            if (Data?.Length >= 2 && Data[0] == 0xa5 && Data[1] == 0x5a)
                JeLoader = false;
        }

        public byte[] Data { get; private set; }

        public bool JeLoader { get; private set; }
    }
}
