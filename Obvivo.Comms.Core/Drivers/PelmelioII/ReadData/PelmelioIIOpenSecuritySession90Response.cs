namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    using Obvivo.Comms.Core.Communication;

    /// <summary>
    /// A reply of any other length is accepted and nothing is stored.
    /// </summary>
    public class PelmelioIIOpenSecuritySession90Response : IBuildableObject
    {
        public void Build(byte[] buildData)
        {
            // Pokud je odpoved 1 byte tak obsahuje chybu postupu komunikace
            if (buildData.Length == 1)
            {
                // A one-byte reply is the error code, raised as a NACK for this group.
                throw new NackException(buildData[0], PacketGroup.OpenSecuritySession90);
            }
        }
    }
}
