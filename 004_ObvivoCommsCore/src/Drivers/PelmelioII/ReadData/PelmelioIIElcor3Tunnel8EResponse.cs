using System;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIElcor3Tunnel8EResponse : IBuildableObject
    {
        #region IDataFabric

        byte[] _Data;
        public void Build(byte[] buildData)
        {
            // A leading 0 means two header bytes and a leading 6 means three; the high bit of the
            // Modbus function byte, the second byte after the header, marks an error reply.
            if (buildData.Length < 3 || (buildData[0] == 0 && (buildData.Length < 4 || (buildData[3] & 0x80) > 0)) || (buildData[0] == 6 && (buildData.Length < 5 || (buildData[4] & 0x80) > 0)))
                throw new Exception();
            // Strips the header: a reply of 0,x,a,b yields a,b.
            if (buildData[0] == 0)
                Data = Enums.SubArray(buildData, 2, buildData.Length - 2);
            else
                Data = Enums.SubArray(buildData, 3, buildData.Length - 3);
        }
        public byte[] Data { get { return _Data; } private set { _Data = value; } }

        #endregion // IDataFabric
    }
}
