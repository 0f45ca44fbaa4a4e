/*
 * Accepts any reply of three or more bytes and stores it unchanged as Data; shorter payloads throw
 * a plain Exception and leave Data as it was.
 */
using System;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIInternalPelmelio82Response : IBuildableObject
    {
        #region IDataFabric

        byte[] _Data;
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
