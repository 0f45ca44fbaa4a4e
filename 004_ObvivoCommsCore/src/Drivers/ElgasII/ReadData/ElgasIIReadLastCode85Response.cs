/*
 * Treats a one-byte reply as a refusal and throws NackException with that byte and ReadLastCode85;
 * any other reply is stored unchanged in Data.
 */
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    internal class ElgasIIReadLastCode85Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
                throw new NackException(buildData[0], PacketGroup.ReadLastCode85);
            Data = buildData;
        }

        public byte[] Data { get; private set; }
    }
}
