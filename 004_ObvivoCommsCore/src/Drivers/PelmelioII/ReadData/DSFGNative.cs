/*
 * Holds a raw reply payload: Build stores the given array reference as Data with no length check
 * and no copy.
 */
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Devices;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    public class DSFGNative : IBuildableObject
    {
        byte[] _Data;
        public void Build(byte[] buildData)
        {
            Data = buildData;
        }
        public byte[] Data { get { return _Data; } private set { _Data = value; } }
    }
}
