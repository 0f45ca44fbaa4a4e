/*
 * Returns the reply as Data. A single-byte reply is raised as a NackException that carries that
 * byte as the error code for group 85.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadLastCode85Response : IBuildableObject
    {
        public byte[] Data { get; private set; }

        public void Build(byte[] buildData)
        {
            //pokud je nejake chyby tak buildData.Length = 1
            if (buildData.Length == 1)
                throw new Comms.Core.Communication.NackException(buildData[0], PacketGroup.ReadLastCode85);
            Data = buildData;
        }
    }
}
