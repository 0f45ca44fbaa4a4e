using System;
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadPointCompress86Response : IBuildableObject
    {
        /// <summary>
        /// A supplied instance is filled in place, so the caller's object receives the decoded
        /// values.
        /// </summary>
        public PelmelioIIReadPointCompress86Response(KompresibilitaJednobodova InputCompress)
        {
            PointCompress = InputCompress;
        }

        /// <summary>
        /// A one-byte reply is rejected. Any other reply is deserialized into PointCompress, which
        /// is created here if it was null.
        /// </summary>
        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
                throw new Exception();

            if (PointCompress == null)
                PointCompress = new KompresibilitaJednobodova();

            PointCompress.Deserialize(new MemoryStream(buildData));
        }

        public KompresibilitaJednobodova PointCompress { get; internal set; }
    }
}
