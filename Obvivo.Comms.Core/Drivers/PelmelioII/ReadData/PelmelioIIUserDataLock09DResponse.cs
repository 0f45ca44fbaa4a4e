/*
 * A one-byte reply raises a NackException carrying that byte as its code. Any other reply is
 * accepted and nothing is stored.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIUserDataLock09DResponse : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
                throw new NackException(buildData[0], PacketGroup.UserDataLock09);
        }
    }
}
