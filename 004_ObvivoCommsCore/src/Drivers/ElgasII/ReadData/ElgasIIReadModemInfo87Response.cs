/*
 * Checks that a modem-info reply names the expected router. The 16 bytes at offset 3 are compared
 * with Constants.GUIDRouterElgas, and a mismatch throws. Only then is the reply stored and parsed
 * from offset 0 into Registrace.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    public class ElgasIIReadModemInfo87Response : IBuildableObject
    {
        public ElgasIIReadModemInfo87Response() { }
        private byte[] GUIDElgas = new byte[16];

        public void Build(byte[] buildData)
        {
           
            // Replies shorter than 19 bytes make this copy throw before any property is set.
            Buffer.BlockCopy(buildData, 3, GUIDElgas, 0, 16);

            bool cmp = GuidHelper.GuidsCompare(Constants.GUIDRouterElgas, GUIDElgas);
            if (!cmp)
                throw new Exception();


            Data = buildData;
            Registrace = new REGISTRACEGPRSDATA(new MemoryStream(buildData), 0u);
        }

        public byte[] Data { get; private set; }

        public REGISTRACEGPRSDATA Registrace { get; private set; }
    }
}
