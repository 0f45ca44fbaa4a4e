/*
 * Treats only an empty reply as success, throwing on any payload, so Data is always an empty array
 * after a successful Build.
 */
using System;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadSynchronTime71Response : IBuildableObject
    {
        public void Build(Byte[] buildData)
        {
            if (buildData.Length != 0)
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
