/*
 * Keeps the raw reply in Data and deserializes the same bytes into the fabric object, which
 * already exists when the class is constructed.
 */
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadSerialNumberPartner7FResponse : IBuildableObject
    {
        public byte[] Data { get; private set; }

        public void Build(byte[] buildData)
        {
            Data = buildData;

            // The same fabric instance is reused, so each Build call deserializes into it again.
            fabric.Deserialize(new MemoryStream(buildData));
        }

        public VyrobniInformaceFabric fabric = new VyrobniInformaceFabric();
    }
}
