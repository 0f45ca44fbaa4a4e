/*
 * Checks that the 16 bytes at offset 3 match the router identifier constant, and throws if they do
 * not. It then keeps the reply and parses it as GPRS registration data.
 */
using System;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadModemInfo87Response : IBuildableObject
    {
        public byte[] Data { get; private set; }
        private byte[] recivedGUIDRouterPelmelio = new byte[16];
        public REGISTRACEGPRSDATA Registrace { get; private set; }

        public void Build(byte[] buildData)
        {
            // A reply shorter than 19 bytes makes BlockCopy throw before the identifier is
            // compared.
            Buffer.BlockCopy(buildData, 3, recivedGUIDRouterPelmelio, 0, 16);
            if (!Constants.GUIDRouterPelmelio.SequenceEqual(recivedGUIDRouterPelmelio))
            {
                throw new Exception();
            }

            Data = buildData;
            // The registration parser gets a stream positioned at the first byte of the full
            // reply.
            Registrace = new REGISTRACEGPRSDATA(new MemoryStream(buildData), 0u);
        }
    }
}
