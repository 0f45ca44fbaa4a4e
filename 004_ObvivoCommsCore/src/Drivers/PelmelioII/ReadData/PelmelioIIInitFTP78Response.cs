/*
 * Validates the reply to the group 78 request: only an empty payload passes and any byte at all
 * raises an exception, so Data is empty after a successful Build.
 */
using System;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    // 78
    class PelmelioIIInitFTP78Response : IBuildableObject
    {
        #region IDataFabric

        byte[] _Data;
        public void Build(byte[] buildData)
        {
            if (buildData.Length != 0)
                throw new Exception();
            Data = buildData;
        }
        public byte[] Data { get { return _Data; } private set { _Data = value; } }

        #endregion // IDataFabric
    }
}
