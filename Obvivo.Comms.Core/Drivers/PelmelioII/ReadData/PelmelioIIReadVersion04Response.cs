/*
 * Wraps the reply, which must be at least 28 bytes, in a stream and decodes it into
 * IdentifikaceSW.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadVersion04Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length < 28)
                throw new Exception();
            var fabricData = new MemoryStream();
            // The stream starts with the reply length as one byte, then a zero byte, then the
            // reply. For example, a 28-byte reply becomes 28, 0 and 28 data bytes.
            fabricData.WriteByte((byte)buildData.Length);
            fabricData.WriteByte(0);
            fabricData.Write(buildData, 0, buildData.Length);
            fabricData.Position = 0;
            Data = new IdentifikaceSW(fabricData);
        }

        public IdentifikaceSW Data { get; private set; }
    }
}
