namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    using System;

    using Obvivo.Comms.Core.Communication;

    class PelmelioIIElcor3Tunnel8EResponse : IBuildableObject
    {
        public byte[] Data { get; private set; }
        
        public void Build(byte[] buildData)
        {
            // Headers 0x00 and 0x06 carry an error flag in bit 0x80 of byte 3 or 4; a reply too
            // short to hold that byte is rejected as well.
            if (buildData.Length < 3 || (buildData[0] == 0x00 && (buildData.Length < 4 || (buildData[3] & 0x80) > 0)) || (buildData[0] == 0x06 && (buildData.Length < 5 || (buildData[4] & 0x80) > 0)))
            {
                throw new Exception();
            }

            if (buildData[0] == 0x00)
            {
                // Response Header 0x00
                Data = Enums.SubArray(buildData, 2, buildData.Length - 2);
                return;
            }

            // Response Header 0x06
            Data = Enums.SubArray(buildData, 3, buildData.Length - 3);
        }
    }
}
