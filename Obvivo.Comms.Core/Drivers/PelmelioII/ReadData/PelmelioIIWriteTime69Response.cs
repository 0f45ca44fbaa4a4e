/*
 * Decodes the first 6 bytes of the reply into a DATETIMEFabric, exposed as checkDateTime. Shorter
 * replies throw.
 */
using System;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteTime69Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 6)
                throw new Exception();

            checkDateTime = new DATETIMEFabric(buildData, 0);
        }

        public DATETIMEFabric checkDateTime { get; private set; }
    }
}
