/*
 * Accepts a reply only when it is exactly 8 bytes long, throwing otherwise, and exposes the
 * received array as Data.
 */
using System;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadPassword6DResponse : IBuildableObject
    {
        public void Build(Byte[] buildData)
        {
            if (buildData.Length != 8)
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
