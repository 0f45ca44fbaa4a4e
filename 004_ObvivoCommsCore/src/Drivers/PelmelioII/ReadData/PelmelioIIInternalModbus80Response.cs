/*
 * Accepts a reply of at least three bytes whose second byte has its high bit clear, throwing
 * otherwise; the accepted payload is stored whole, leading byte included, as Data.
 */
using System;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIInternalModbus80Response : IBuildableObject
    {
        #region IDataFabric

        byte[] _Data;
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 3 || ((buildData[1] & 0x80) > 0))  // chyba
                throw new Exception();
            Data = buildData;
        }
        public byte[] Data { get { return _Data; } private set { _Data = value; } }

        #endregion // IDataFabric
    }
}
