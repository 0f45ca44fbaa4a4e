/*
 * Stores any reply of three or more bytes as Data, and shorter ones throw; Data starts as an empty
 * array, so reading it before Build gives no bytes rather than null.
 */
using System;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadArchives68Response : IBuildableObject
    {
        #region IDataFabric

        byte[] _Data = new byte[0];
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 3)
                throw new Exception();
            Data = buildData;
        }
        public byte[] Data { get { return _Data; } private set { _Data = value; } }
        #endregion // IDataFabric
    }
}
