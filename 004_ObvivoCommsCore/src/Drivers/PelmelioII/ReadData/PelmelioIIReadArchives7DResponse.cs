/*
 * Accepts a 7D archive reply of at least five bytes and keeps it whole as Data; shorter replies
 * throw, and before Build Data is an empty array.
 */
using System;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    // 7D
    class PelmelioIIReadArchives7DResponse : IBuildableObject
    {
        #region IDataFabric

        byte[] _Data = new byte[0];
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 5) // chyba
                throw new Exception();
            Data = buildData;

        }
        public byte[] Data { get { return _Data; } private set { _Data = value; } }
        #endregion // IDataFabric
    }
}
