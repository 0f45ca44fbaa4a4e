/*
 * Accepts the end-of-download reply by rejecting a payload of exactly one byte with an exception;
 * any other length, including an empty one, is stored unchanged as Data.
 */
using System;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIEndDownloadFw02Response : IBuildableObject
    {
        #region IDataFabric

        byte[] _Data;
        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
                throw new Exception();
            Data = buildData;
        }
        public byte[] Data { get { return _Data; } private set { _Data = value; } }

        #endregion // IDataFabric
    }
}
