/*
 * Accepts a reply of at least nine bytes and exposes it unparsed as ArrayActualValues; shorter
 * payloads throw, so a successfully built object holds nine or more bytes.
 */
using System;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadActualValues64Response : IBuildableObject
    {
        #region IDataFabric

        byte[] _Data;
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 9)
                throw new Exception();
            ArrayActualValues = buildData;
        }
        public byte[] ArrayActualValues { get { return _Data; } private set { _Data = value; } }

        #endregion // IDataFabric
    }
}
