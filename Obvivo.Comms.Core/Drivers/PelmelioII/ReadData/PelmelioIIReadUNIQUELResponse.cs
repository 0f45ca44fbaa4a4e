/*
 * A one-byte reply is a negative acknowledgement carrying that byte as its code. Otherwise at
 * least 16 bytes are required, and the whole array is kept as UNIQUEL.
 */
using System;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIReadUNIQUELResponse : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
                throw new NackException(buildData[0], PacketGroup.ReadUNIQUEL08);

            if (buildData.Length < 16)
                throw new Exception();
            UNIQUEL = buildData;
        }

        public byte[] UNIQUEL { get; private set; }
    }
}
