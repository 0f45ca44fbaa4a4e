/*
 * A one-byte reply is a negative acknowledgement carrying that byte as its code. Any other reply
 * is kept as Data.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIWriteCommandToshiba72Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
                throw new NackException(buildData[0], PacketGroup.WriteCommandToshiba72);
            Data = buildData;
        }

        public byte[] Data { get; private set; }
    }
}
