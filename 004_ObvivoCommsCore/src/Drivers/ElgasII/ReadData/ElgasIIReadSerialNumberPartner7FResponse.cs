/*
 * Keeps the raw reply in Data and deserializes the same bytes into fabric. No length check is
 * made, and fabric is created once, so repeated Build calls reuse it.
 */
using System.IO;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadSerialNumberPartner7FResponse : IBuildableObject
    {
        public Obvivo.Comms.Core.DataFabric.VyrobniInformaceFabric fabric = new DataFabric.VyrobniInformaceFabric();

        public byte[] Data
        {
            get;
            private set;
        }

        public void Build(byte[] buildData)
        {
            this.Data = buildData;
            this.fabric.Deserialize(new MemoryStream(buildData));
        }
    }
}
