/*
 * Deserializes a reply into a KompresibilitaJednobodova. Build fills the instance passed to the
 * constructor, or creates one when that was null. A one-byte reply throws instead of being parsed,
 * while any other length, including zero, goes to Deserialize.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{

    internal class ElgasIIReadPointCompress86Response : IBuildableObject
    {
        public ElgasIIReadPointCompress86Response(KompresibilitaJednobodova InputCompress)
        {
            PointCompress = InputCompress;
        }

        public void Build(Byte[] buildData)
        {
            if (buildData.Length == 1)
            {
                throw new Exception();
            }
            else
            {
                // Reusing the supplied instance lets the caller read the result through the same
                // object it passed in.
                if(PointCompress == null)
                {
                    PointCompress = new KompresibilitaJednobodova();
                }
                PointCompress.Deserialize(new MemoryStream(buildData));
            }
        }

        public KompresibilitaJednobodova PointCompress
        {
            get;
            internal set;
        }

    }
}
