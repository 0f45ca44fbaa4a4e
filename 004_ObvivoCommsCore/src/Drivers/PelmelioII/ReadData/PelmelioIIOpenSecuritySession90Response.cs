/*
 * Keeps nothing from the OpenSecuritySession90 reply; a one-byte payload is treated as a negative
 * reply and raised as NackException carrying that byte and the group.
 */
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIOpenSecuritySession90Response : IBuildableObject
    {
        #region IDataFabric

        public void Build(byte[] buildData)
        {
            if (buildData.Length == 1)
                throw new NackException(buildData[0], PacketGroup.OpenSecuritySession90);
        }
        #endregion // IDataFabric
    }
}
