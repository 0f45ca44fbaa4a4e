/*
 * Parses the reply into the TabulkyKompresibility table held in Adresy. A one-byte reply is
 * rejected.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadTableAddress07Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
                throw new Exception();

            Adresy = new TabulkyKompresibility(new MemoryStream(buildData));
        }

        public TabulkyKompresibility Adresy { get; private set; }
    }
}
