/*
 * Turns a one-byte calibration-start reply into a NACK and accepts everything else.
 */
using Obvivo.Comms.Core.Communication;


namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class PelmelioIIStartCalibMode8DResponse : IBuildableObject
    {
        #region IBuildableObject Members

        public void Build(byte[] buildData)
        {
            // Other lengths, including empty, pass silently and nothing is stored.
            if (buildData.Length == 1)
                throw new NackException(buildData[0], PacketGroup.StartCalibMode8D);
        }

        #endregion
    }
}
