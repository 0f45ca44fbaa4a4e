/*
 * Parses a reply into TabulkyKompresibility, exposed as Adresy. A one-byte reply throws, and every
 * other length goes to the TabulkyKompresibility constructor.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    public class ElgasIIReadTableAddress07Response : IBuildableObject
    {
        public void Build(Byte[] buildData)
        {
            if (buildData.Length == 1)
            {
                throw new Exception();
            }
            else
            {
                Adresy = new TabulkyKompresibility(new MemoryStream(buildData));
            }
        }

        public TabulkyKompresibility Adresy
        {
            get;
            private set;
        }
    }
}
