/*
 * Only validates the reply to a value write.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteActualValue65Response : IBuildableObject
    {
        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            // Rejects replies under two bytes, and a two-byte reply whose second byte is 0. For
            // example, [5,0] throws, while [5,1] and [5,0,0] pass.
            if (buildData.Length < 2 || (buildData.Length == 2 && buildData[1] == 0))
                throw new Exception();
        }

        #endregion
    }
}
