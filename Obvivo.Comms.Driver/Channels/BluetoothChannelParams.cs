/*
 * Parameter set for a Bluetooth LE channel: the constructor fixes the channel type, and OptoName
 * is both the value the factory copies onto the BLE interface and the whole ToString text.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Driver.Channels
{
    public class BluetoothChannelParams : CommunicationChannelParamsBase
    {
        public BluetoothChannelParams()
        {
            ChannelType = CommunicationInterfaceType.BluetoothLE;
        }

        public string OptoName { get; set; }

        public override string ToString()
        {
            return OptoName;
        }
    }
}
