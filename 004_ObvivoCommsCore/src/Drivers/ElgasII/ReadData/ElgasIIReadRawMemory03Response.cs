/*
 * Stores the reply bytes as Data unchanged. The only rejection is a one-byte reply, which throws,
 * so an empty reply is accepted.
 */
using System;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadRawMemory03Response : IBuildableObject
    {
        public void Build(Byte[] buildData)
        {
            if (buildData.Length == 1)
            {
                throw new Exception();
            }

            Data = buildData;
        }

        public Byte[] Data
        {
            get;
            private set;
        }
    }
}
