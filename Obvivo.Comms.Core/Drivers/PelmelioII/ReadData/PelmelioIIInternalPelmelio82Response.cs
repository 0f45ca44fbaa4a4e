/*
 * Keeps internal Pelmelio replies of three or more bytes unchanged as Data. Shorter replies make
 * Build throw.
 */
using System;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIInternalPelmelio82Response : IBuildableObject
    {
        public byte[] Data { get; private set; }

        public void Build(byte[] buildData)
        {
            if (buildData.Length < 3)
                throw new Exception();
            Data = buildData;
        }
    }
}
